/*
 * Routes values to OutputNode components by channel. Each node registers once under its channel,
 * and a SetData overload for string, int, float, bool or no value then calls SetData on every
 * enabled node of that channel. Registrations are kept in two places: a dictionary keyed by
 * channel and an array indexed by channel number. String, int and float delivery read one or the
 * other depending on mUseHashmap, while bool and no-value delivery read the dictionary. Awake
 * creates both stores, so registration must come later; OutputNode registers from Start.
 */
using System;
using System.Collections.Generic;
using DRAVATRO;
using UnityEngine;

public class OutputManager : DRAVATROSingleManager<OutputManager>
{
	/// <summary>
	/// Twenty-four channels numbered 0 to 23; the numeric value is also the index into
	/// mOutputNodeListArray, whose size in Awake is derived from the last member.
	/// </summary>
	public enum EOutputChannel
	{
		ZERO = 0,
		ONE = 1,
		TWO = 2,
		THREE = 3,
		FOUR = 4,
		FIVE = 5,
		SIX = 6,
		SEVEN = 7,
		EIGHT = 8,
		NINE = 9,
		TEN = 10,
		ELEVEN = 11,
		TWELVE = 12,
		THIRTEEN = 13,
		FOURTEEN = 14,
		FIVTEEN = 15,
		SIXTEEN = 16,
		SEVENTEEN = 17,
		EIGHTEEN = 18,
		NINETEEN = 19,
		TWENTY = 20,
		TWENTYONE = 21,
		TWENTYTWO = 22,
		TWENTYTHREE = 23,
	}

	/// <summary>
	/// Channel to its registered nodes; read by the string, int and float overloads when
	/// mUseHashmap is true, and by the bool and parameterless overloads in both branches.
	/// </summary>
	private Dictionary<EOutputChannel, List<OutputNode>> mOutputNodes;
	/// <summary>
	/// Holds the same registrations indexed by (int)channel; a slot stays null until the first node
	/// on that channel registers.
	/// </summary>
	private List<OutputNode>[] mOutputNodeListArray;
	private bool mUseHashmap;

	// 初期化
	//-------------------------------------------------------------------------
	public void RegisterOutputNode(OutputNode node)
	{
		// Fills the array store first, then the dictionary, so both end up holding the same nodes;
		// a node already present is not added a second time to either.
		RegisterOutputNode2(node);

		if (mOutputNodes.ContainsKey(node.channel)) {
			List<OutputNode> outputNodes = mOutputNodes[node.channel];

			if (false == outputNodes.Contains(node)) {
				outputNodes.Add(node);
			}

			mOutputNodes[node.channel] = outputNodes;
		}
		else {
			List<OutputNode> outputNodes = new List<OutputNode>();
			outputNodes.Add(node);

			mOutputNodes[node.channel] = outputNodes;
		}
	}


	public void RegisterOutputNode2(OutputNode node)
	{
		int channel = (int)node.channel;

		if (null != mOutputNodeListArray[channel]) {
			List<OutputNode> outputNodes = mOutputNodeListArray[channel];

			if (false == outputNodes.Contains(node)) {
				outputNodes.Add(node);
			}
		}
		else {
			List<OutputNode> outputNodes = new List<OutputNode>();
			outputNodes.Add(node);

			mOutputNodeListArray[channel] = outputNodes;
		}
	}


	public void SetData(EOutputChannel channel, string val)
	{
		if (mUseHashmap) {
			if (mOutputNodes.ContainsKey(channel)) {
				List<OutputNode> nodeList = mOutputNodes[channel];
		
				foreach (OutputNode node in nodeList) {
					// Disabled nodes stay registered but are skipped, so re-enabling a component
					// resumes output without registering again.
					if (node.enabled) {
						node.SetData(val);
					}
				}
			}
		}
		else {
			int ch = (int)channel;
			// A channel that no node has registered leaves a null slot, so this check turns
			// sending to it into a no-op.
			if (null != mOutputNodeListArray[ch]) {
				List<OutputNode> outputNodes = mOutputNodeListArray[ch];

				for (int i=0; i<outputNodes.Count; i++) {
					if (outputNodes[i].enabled) {
						outputNodes[i].SetData(val);
					}
				}
			}
		}
	}


	public void SetData(EOutputChannel channel, int val)
	{
		if (mUseHashmap) {
			if (mOutputNodes.ContainsKey(channel)) {
				List<OutputNode> nodeList = mOutputNodes[channel];
				
				foreach (OutputNode node in nodeList) {
					if (node.enabled) {
						node.SetData(val);
					}
				}
			}
		}
		else {
			int ch = (int)channel;
			if (null != mOutputNodeListArray[ch]) {
				List<OutputNode> outputNodes = mOutputNodeListArray[ch];
				
				for (int i=0; i<outputNodes.Count; i++) {
					if (outputNodes[i].enabled) {
						outputNodes[i].SetData(val);
					}
				}
			}
		}
	}


	/// <summary>
	/// Each node converts the float itself, for example to text with its stringFormat, to bool by
	/// sign, or to int by truncation.
	/// </summary>
	public void SetData(EOutputChannel channel, float val)
	{
		if (mUseHashmap) {
			if (mOutputNodes.ContainsKey(channel)) {
				List<OutputNode> nodeList = mOutputNodes[channel];
				
				foreach (OutputNode node in nodeList) {
					if (node.enabled) {
						node.SetData(val);
					}
				}
			}
		}
		else {
			int ch = (int)channel;
			if (null != mOutputNodeListArray[ch]) {
				List<OutputNode> outputNodes = mOutputNodeListArray[ch];
				
				for (int i=0; i<outputNodes.Count; i++) {
					if (outputNodes[i].enabled) {
						outputNodes[i].SetData(val);
					}
				}
			}
		}
	}


	public void SetData(EOutputChannel channel, bool val)
	{
		if (mUseHashmap) {
			if (mOutputNodes.ContainsKey(channel)) {
				List<OutputNode> nodeList = mOutputNodes[channel];
				
				foreach (OutputNode node in nodeList) {
					if (node.enabled) {
						node.SetData(val);
					}
				}
			}
		}
		else {
			if (mOutputNodes.ContainsKey(channel)) {
				List<OutputNode> nodeList = mOutputNodes[channel];
				
				foreach (OutputNode node in nodeList) {
					if (node.enabled) {
						node.SetData(val);
					}
				}
			}
		}
	}


	public void SetData(EOutputChannel channel)
	{
		if (mUseHashmap) {
			if (mOutputNodes.ContainsKey(channel)) {
				List<OutputNode> nodeList = mOutputNodes[channel];
				
				foreach (OutputNode node in nodeList) {
					if (node.enabled) {
						node.SetData();
					}
				}
			}
		}
		else {
			if (mOutputNodes.ContainsKey(channel)) {
				List<OutputNode> nodeList = mOutputNodes[channel];
				
				foreach (OutputNode node in nodeList) {
					if (node.enabled) {
						node.SetData();
					}
				}
			}
		}
	}


	#region unity function
	//-------------------------------------------------------------------------
	void Awake()
	{
		mOutputNodes = new Dictionary<EOutputChannel, List<OutputNode>>();
		// Sized 24 so every channel value from 0 to 23 is a valid index.
		mOutputNodeListArray = new List<OutputNode>[(int)EOutputChannel.TWENTYTHREE + 1];
	}

	// Use this for initialization
	void Start ()
	{
	}

	#endregion
}
