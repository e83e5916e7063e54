/*
 * Four virtual methods each take a string and do nothing, so subclasses can override them.
 */
using UnityEngine;
using System;

[Serializable]
public class PlatformBridgeStub : MonoBehaviour {
	public virtual void StartFlurry1(string str){}
	public virtual void StartFlurry2(string str){}
	public virtual void FlurryLogEvent(string str){}
	public virtual void purchaseProduct(string str){}

}
