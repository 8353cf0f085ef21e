/*
 * When xMouseDown is called, it calls addOneCheat on the assigned SeatAvatar and does nothing if
 * none is assigned.
 */
using System;
using UnityEngine;

[Serializable]
public class StoreKitFakeBuyCheat : MonoBehaviour {
    public SeatAvatar thePlayer;
    public virtual void xMouseDown() {
        if (thePlayer)
			thePlayer.addOneCheat();
	}
}
