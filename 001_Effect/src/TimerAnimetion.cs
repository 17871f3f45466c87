/*
 * Moves a float linearly from LastValue toward TargetValue. SetAnimetion or SetNormalize starts a
 * run, Calc returns each next value, and FixedAnime jumps straight to the target.
 */
using UnityEngine;

public class TimerAnimetion
{
    public float LastValue = 0.0f;
    public float TargetValue = 0.0f;
    public bool Anime = false;
    public float samplingrate = 0.0f;
    public float DeltaTime = 0.0f;
    public float DefaultValue = 0.0f;

    public void SetAnimetion(float target, float Delta, bool justend)
    {
        // While a run is in progress, new targets are ignored until it ends.
        if (Anime == true)
            return;

        if (target == LastValue)
            return;

        TargetValue = target;

        // The rate is change per unit time: going from 0 to 10 over 2 gives 5, so Calc(0.5) adds
        // 2.5.
        samplingrate = (target - LastValue) / Delta;
        DeltaTime = Delta;
        Anime = true;

        if (justend == true)
            FixedAnime();
    }
    public void SetNormalize()
    {
        if (Anime == true)
            return;

        float _LastValue = LastValue;

        TargetValue = DefaultValue; // Normalize           
        if (TargetValue == LastValue)
            return;

        // Reuses DeltaTime from the last SetAnimetion. Before any such call it is 0, the rate is
        // infinite, and the first Calc with a positive delta snaps to the default.
        samplingrate = (TargetValue - _LastValue) / DeltaTime;
        Anime = true;
    }

    public void FixedAnime()
    {
        LastValue = TargetValue;
        Anime = false;
    }

    /// <summary>
    /// Adds the step to LastValue and returns it without storing it; the caller stores the
    /// result in LastValue.
    /// </summary>
    public float Calc(float delta)
    {
        if (Anime == false)
            return LastValue;

        float _Target = LastValue + (samplingrate * delta);

        // The sign of the rate decides which way to clamp, so the first step past TargetValue
        // returns it exactly and ends the run.
        if (samplingrate < 0)
        {
            if (_Target < TargetValue)
            {
                Anime = false;
                _Target = TargetValue;
            }
        }
        else
        {
            if (_Target > TargetValue)
            {
                Anime = false;
                _Target = TargetValue;
            }
        }
        return _Target;
    }
}
