/*
 * Shows a fading loading overlay and sends load progress to an output channel. The widget starts
 * hidden. The delegate from LoadingAction shows it on the first progress report and then forwards
 * every report.
 */
using UnityEngine;
using System;
using S;

public class UILoadingScene : MonoBehaviour {

    public UIWidget RootWidget;

    private FadeAnimatedEnable mRootWidgetAE;
    private Action<float> mLoadingAction;
    private bool mShow;
    private bool mInitiated = false;

    public System.Action<float> LoadingAction {
        get {
            // Init runs here as well, so the fade helper exists even when this is read before
            // Start. The delegate is created once and then reused.
            Init();
            if(mLoadingAction == null)
                mLoadingAction = OnSceneLoading;
            return mLoadingAction;
        }
    }

    void Start() {
        Init();
    }

    void Init() {
        if (!mInitiated) {
            mShow = false;
            mRootWidgetAE = new FadeAnimatedEnable(RootWidget, 0.0f);
            HideWidget(0, 0);
            mInitiated = true;
        }
    }

    void OnSceneLoading(float aProgress) {
        // mShow stays true after the first call, so later reports only update the output value.
        if (!mShow) {
            ShowWidget(0.1f, 0.0f);
        }

        // Progress is scaled to a percentage, for example 0.42 is sent as 42.
        DRAVATROSingleManager<OutputManager>.Instance.SetData(OutputManager.EOutputChannel.TWENTY, aProgress * 100);
    }

    void HideWidget(float duration, float delay, System.Action onComplete = null) {
        mRootWidgetAE.Hide(duration, delay, null);
    }

    void ShowWidget(float duration, float delay, System.Action onComplete = null) {
        mShow = true;
        mRootWidgetAE.Show(duration, delay, null);
    }
}
