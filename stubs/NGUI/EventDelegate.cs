// Part of the stand-in for the NGUI widget library: a callback kept in a widget's event list.
using System;
using System.Collections.Generic;

public class EventDelegate
{
	private Action mCallback;

	public EventDelegate(Action aCallback)
	{
		mCallback = aCallback;
	}

	public void Execute()
	{
		if (mCallback != null)
		{
			mCallback();
		}
	}

	public static void Execute(List<EventDelegate> aList)
	{
		if (aList == null)
		{
			return;
		}

		// A callback may change the list; the ones present when the event fired are the ones run.
		foreach (EventDelegate del in aList.ToArray())
		{
			if (del != null)
			{
				del.Execute();
			}
		}
	}

	public static void Add(List<EventDelegate> aList, EventDelegate aDelegate)
	{
		if (aList != null && aDelegate != null && !aList.Contains(aDelegate))
		{
			aList.Add(aDelegate);
		}
	}
}
