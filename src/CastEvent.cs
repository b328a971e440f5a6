/*
 * Pairs a rate with a cast state as one event value.
 */
using DalteRex;
using SKUI;
using UniRx;
using UnityEngine;

public class CastEvent {
    public float Rate;
    public CastController.CastState CastState;
    public CastEvent(float rate, CastController.CastState castState) {
        this.Rate = rate;
        this.CastState = castState;
    }
}
