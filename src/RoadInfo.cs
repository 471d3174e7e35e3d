/*
 * Computes vehicle spawn positions on a road piece from the x offsets in Config.Game.Lines and
 * 16-unit segments along its length. Awake builds the segment offsets and, for each line, a list
 * of segment slots. Start shuffles those lists only on dummy roads in multiplayer and only on
 * non-dummy roads otherwise. GetVehicleCreationPosition pairs a shuffled line order with those
 * slot lists to yield world positions for all lines or for the left or right half. It then
 * reshuffles every slot list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Starts at the origin with identity rotation; RoadInfo sets only the position.
/// </summary>
public class Pose
{
    public Pose()
    {
        this.position = Vector3.zero;
        this.rotation = Quaternion.identity;
    }
    public Vector3 position;
    public Quaternion rotation;
}

public class RoadInfo : MonoBehaviour
{
    //全体の長さ
    public float Length = 0f;
    public Collider BaseCollider;
    public bool IsDummy = false;
    public bool IsLastMultiRoad = false;

    private int mID = 0;
    private Pose mOffsetPose = null;
    private Pose mOnsetPose = null;
    private float[] mLines = null;
    private float[] mSegments = null;
    private bool mIsMultiplayer = false;
    private bool mBornIndexShuffled = false;
    private List<List<int>> mBornIndex;
    public Dictionary<int, int>[] mVehiclesOnThisByID;

    private int mSegmentLength = 16;

    public Pose OffsetPose
    {
        get { return mOffsetPose; }
    }

    public Pose OnsetPose
    {
        get { return mOnsetPose; }
    }

    public int ID
    {
        get { return mID; }
        set { mID = value; }
    }

    public float[] Lines
    {
        get { return this.mLines; }
    }

    void Awake()
    {
        this.mOffsetPose = new Pose();
        this.mOffsetPose.position = new Vector3(0f, 0f, this.Length / 2f);

        this.mOnsetPose = new Pose();
        this.mOnsetPose.position = new Vector3(0f, 0f, this.Length / 2f);

        this.mLines = Config.Game.Lines;

        // 所有車を入れるとこ（Pair Racing Mode用）
        mVehiclesOnThisByID = new Dictionary<int, int>[2];
        mVehiclesOnThisByID[0] = new Dictionary<int, int>();
        mVehiclesOnThisByID[1] = new Dictionary<int, int>();

        //車の間隔は16m
        int segmentCount = (int)this.Length / mSegmentLength;
        this.mSegments = new float[segmentCount];

        for (int i = 0; i < segmentCount; i++)
        {
            // Offsets step by 16 from minus half the length: for Length 100 they are -50, -34,
            // -18, -2, 14 and 30.
            this.mSegments[i] = ((i * mSegmentLength) - (this.Length / 2f));
        }

        // mLines.Length * mSegment .Length 分だけindexが入る
        mBornIndex = new List<List<int>>();
        for (int i = 0; i < mLines.Length; ++i)
        {
            List<int> numbers = new List<int>();
            for (int j = 0; j < mSegments.Length; ++j)
            {
                numbers.Add(j);
            }
            mBornIndex.Add(numbers);
        }

        mIsMultiplayer = DRAVATROSingletone<GameScenario>.Instance.ModeType == GameScenario.EModeType.eMULTIPLAYER;
        this.mBornIndexShuffled = false;
    }

    void Start()
    {
        ShuffleBornIndex();
    }

    private void ShuffleBornIndex()
    {
        if (mIsMultiplayer)
        {
            if (IsDummy)
            {
                for (int i = 0; i < this.mBornIndex.Count; ++i)
                {
                    var numbers = mBornIndex[i];
                    shuffle(ref numbers);
                }
            }
        }
        else
        {
            if (!IsDummy)
            {
                for (int i = 0; i < this.mBornIndex.Count; ++i)
                {
                    var numbers = mBornIndex[i];
                    shuffle(ref numbers);
                }
            }
        }
        // The flag is set even when no list was shuffled, so GetVehicleCreationPosition will not
        // shuffle again.
        this.mBornIndexShuffled = true;
    }

    /// <summary>
    /// Swaps each entry j with a random index from j to the end of the list. Unity's integer Range
    /// excludes its upper bound. The list is changed in place, so mBornIndex's own lists are
    /// reordered.
    /// </summary>
    void shuffle(ref List<int> numbers)
    {
        for (int j = 0; j < numbers.Count; ++j)
        {
            var tmp = numbers[j];
            int randIndex = j;
            if (mIsMultiplayer)
            {
                randIndex = ObviousRandomVehiclePositions.Range(j, numbers.Count);
            }
            else
            {
                randIndex = UnityEngine.Random.Range(j, numbers.Count);
            }
            numbers[j] = numbers[randIndex];
            numbers[randIndex] = tmp;
        }
    }

    //各ラインの真ん中に発生する
    public Vector3[] GetVehicleCreationPosition(bool ignoreFirstLine, int type = 0)
    {
        // shuffleされていないならshuffle
        if (!mBornIndexShuffled)
        {
            ShuffleBornIndex();
        }

        List<int> lines = new List<int>();
        List<int> indexes = new List<int>();
        int createCount = mLines.Length * mSegments.Length;
        if (type == 0) // 通常
        {
            for (int i = 0; i < mLines.Length; ++i)
            {
                lines.Add(i);
            }
            // One pass per segment plus a spare gives lines × (segments + 1) entries, never fewer
            // than createCount.
            int shuffleCount = (createCount / mLines.Length) + 1;
            for (int i = 0; i < shuffleCount; ++i)
            {
                shuffle(ref lines);
                indexes.AddRange(lines);
            }
        }
        else if (type == 1) // ペアの左側
        {
            createCount /= 2;
            for (int i = 0; i < mLines.Length / 2; ++i)
            {
                lines.Add(i);
            }
            // Division binds before * 2: with 4 lines and 6 segments, createCount is 12, so 12 / 4
            // * 2 + 1 gives 7 passes of 2 lines, which is 14 entries.
            int shuffleCount = (createCount / mLines.Length * 2) + 1;
            for (int i = 0; i < shuffleCount; ++i)
            {
                shuffle(ref lines);
                indexes.AddRange(lines);
            }
        }
        else if (type == 2) // ペアの右側
        {
            createCount /= 2;
            for (int i = mLines.Length / 2; i < mLines.Length; ++i)
            {
                lines.Add(i);
            }
            int shuffleCount = (createCount / mLines.Length * 2) + 1;
            for (int i = 0; i < shuffleCount; ++i)
            {
                shuffle(ref lines);
                indexes.AddRange(lines);
            }
        }
        var tmpResult = new List<Vector3>();
        // Any type other than 0, 1 or 2 leaves indexes empty, so indexes[i] throws once
        // createCount is above zero.
        for (int i = 0; i < createCount; ++i)
        {
            var currentLine = indexes[i];
            int currentIndex = 0;
            if (type == 0)
            {
                // With four lines, each block of four i is one shuffled pass naming every line
                // once, and i / 4 gives that pass's slot. For example, i from 4 to 7 all take slot
                // 1 of their lines.
                currentIndex = mBornIndex[currentLine][i / 4];
            }
            else if (type == 1)
            {
                // With four lines each half has two lines, so i / 2 moves to the next slot once
                // per pass.
                currentIndex = mBornIndex[currentLine][i / 2];
            }
            else if(type == 2)
            {
                currentIndex = mBornIndex[currentLine][i / 2];
            }
            var result = this.transform.position + new Vector3(mLines[currentLine], Config.Game.GroundHeight, this.mSegments[currentIndex]);

            // Drops positions on line index 3, so the array can be shorter than createCount.
            if (!ignoreFirstLine || currentLine != 3)
            {
                tmpResult.Add(result);
            }
        }
        // Reshuffles every slot list regardless of mode or IsDummy, so the next call draws slots
        // in a new order.
        for (int i = 0; i < mBornIndex.Count; ++i)
        {
            var numbers = mBornIndex[i];
            shuffle(ref numbers);
        }
        return tmpResult.ToArray();
    }
}
