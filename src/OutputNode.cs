/*
 * Binds a configured output target on the same GameObject. Awake resolves componentName to a type,
 * fetches that component, and looks up either a writable property named PropertyName or a method
 * named MethodName taking one MethodArg-typed argument or none. It then wraps that setter or
 * method in a typed delegate. Start registers the node with OutputManager only if a setter or
 * method was found, and OutputManager later calls the SetData overloads, which convert the
 * incoming value to the bound type.
 */
using System;
using System.Reflection;
using DRAVATRO;
using UnityEngine;

public class OutputNode : MonoBehaviour
{
	public int ch;
	public OutputManager.EOutputChannel channel;
	public string componentName;
	public string PropertyName;
	public string MethodName;
	public string MethodArg;

	private Component mComponent;
	private MethodInfo mOutputMethod;
	private PropertyInfo mPropertyInfo;
	private Type mComponentType;
	private Type mOutputPropertyType;
	private Action<string> mStringOutputDelegate;
	private Action<float> mFloatOutputDelegate;
	private Action<int> mIntOutputDelegate;
	private Action<bool> mBoolOutputDelegate;

	private Action mVoidOutputDelegate;
	private Action<object> mDRAVATRO;
	public string stringFormat = "0.00";
	public string prefix = string.Empty;


	#region functions
	//-------------------------------------------------------------------------
	void Awake()
	{
		mComponent = null;
		mOutputMethod = null;
		mComponentType = null;
		mOutputPropertyType = null;
		mVoidOutputDelegate = null;

		// If the name cannot be resolved, the node stays unbound and never registers.
		mComponentType = Type.GetType(componentName);
		if(null == mComponentType) return;

		mComponent = GetComponent(mComponentType);
		if(null == mComponent) return;

		// A property matching by name takes priority; MethodName is consulted only when no
		// property matches.
		mPropertyInfo = mComponent.GetType().GetProperty(PropertyName) ;
		if(null != mPropertyInfo) {
			mOutputPropertyType = mPropertyInfo.PropertyType;
			mOutputMethod = mPropertyInfo.GetSetMethod();
			// A read-only property has no setter, leaving mOutputMethod null, so Start skips
			// registration.
			if(null == mOutputMethod) return;

			if (mOutputPropertyType == typeof(string)) {
				mStringOutputDelegate = (Action<string>)Delegate.CreateDelegate(typeof(Action<string>), mComponent, mOutputMethod);
			}
			else if (mOutputPropertyType == typeof(float)) {
				mFloatOutputDelegate = (Action<float>)Delegate.CreateDelegate(typeof(Action<float>), mComponent, mOutputMethod);
			}
			else if (mOutputPropertyType == typeof(bool)) {
				mBoolOutputDelegate = (Action<bool>)Delegate.CreateDelegate(typeof(Action<bool>), mComponent, mOutputMethod);
			}
			else if (mOutputPropertyType == typeof(int)) {
				mIntOutputDelegate = (Action<int>)Delegate.CreateDelegate(typeof(Action<int>), mComponent, mOutputMethod);
			}
		}
		else {
			// An empty MethodArg selects a parameterless method, which only the no-argument
			// SetData calls.
			if(MethodArg == string.Empty)
			{
				mOutputMethod = mComponent.GetType().GetMethod(MethodName) ;
				if(mOutputMethod != null) {
					mVoidOutputDelegate = (Action)Delegate.CreateDelegate(typeof(Action), mComponent, mOutputMethod);
				}
			}
			else
			{
				Type[] argType = new Type[1] { Type.GetType(MethodArg) };
				
				mOutputMethod = mComponent.GetType().GetMethod(MethodName, argType) ;
				
				// The argument type is recorded even if the lookup fails, but with no method found
				// Start will not register the node.
				mOutputPropertyType = argType[0];
				
				if(mOutputMethod != null) {
					if (mOutputPropertyType == typeof(string)) {
						mStringOutputDelegate = (Action<string>)Delegate.CreateDelegate(typeof(Action<string>), mComponent, mOutputMethod);
					}
					else if (mOutputPropertyType == typeof(float)) {
						mFloatOutputDelegate = (Action<float>)Delegate.CreateDelegate(typeof(Action<float>), mComponent, mOutputMethod);
					}
					else if (mOutputPropertyType == typeof(bool)) {
						mBoolOutputDelegate = (Action<bool>)Delegate.CreateDelegate(typeof(Action<bool>), mComponent, mOutputMethod);
					}
					else if (mOutputPropertyType == typeof(int)) {
						mIntOutputDelegate = (Action<int>)Delegate.CreateDelegate(typeof(Action<int>), mComponent, mOutputMethod);
					}
				}
			}
		}
	}


	// Use this for initialization
	void Start ()
	{
		if(null != mOutputMethod) {
			OutputManager.Instance.RegisterOutputNode(this);
		}
	}


	public void SetData(int data)
	{
		if(mOutputPropertyType == typeof(string)) {
			// The prefix text is appended after the number; for example, 7 with prefix " km" gives
			// "7 km".
			mStringOutputDelegate(data.ToString() + prefix);
		}
		else if(mOutputPropertyType == typeof(float)) {
			mFloatOutputDelegate(data);
		}
		else if(mOutputPropertyType == typeof(bool)) {
			// Ints map to bool by sign: 1 gives true, while 0 or -3 give false.
			if(data > 0) {
				mBoolOutputDelegate(true);
			}
			else {
				mBoolOutputDelegate(false);
			}
		}
		else if(mOutputPropertyType == typeof(int)) {
			mIntOutputDelegate(data);
		}
	}


	public void SetData(float data)
	{
		if(mOutputPropertyType == typeof(string)) {
			// With the default stringFormat "0.00", 3.14159 becomes "3.14" before the prefix is
			// appended.
			mStringOutputDelegate(data.ToString(stringFormat) + prefix);
		}
		else if(mOutputPropertyType == typeof(float)) {
			mFloatOutputDelegate(data);
		}
		else if(mOutputPropertyType == typeof(bool)) {
			if(data > 0) {
				mBoolOutputDelegate(true);
			}
			else {
				mBoolOutputDelegate(false);
			}
		}
		else if(mOutputPropertyType == typeof(int)) {
			// The cast truncates toward zero: 2.9 becomes 2 and -2.9 becomes -2.
			mIntOutputDelegate((int)data);
		}
	}


	public void SetData(string data)
	{
		// Strings reach only string-typed targets; bindings of any other type ignore them.
		if(mOutputPropertyType == typeof(string)) {
			mStringOutputDelegate(data.ToString() + prefix);
		}
	}


	public void SetData(bool data)
	{
		// Bools reach only bool-typed targets; there is no conversion to text or numbers here.
		if(mOutputPropertyType == typeof(bool)) {
			mBoolOutputDelegate(data);
		}
	}


	public void SetData()
	{
		if(null != mVoidOutputDelegate) {
			mVoidOutputDelegate();
		}
	}

	#endregion
}
