/*
 * Animation-event receiver that plays the named sound effect on this object, but only if it has
 * EffectAttributes whose playing clip is "wk" or "ds".
 */
using UnityEngine;
using Effect.Function;

public class AnimationTagEvent : MonoBehaviour 
{
    public void OnAnimationSEEvent(string SEName)
    {
        EffectAttributes pAttr = this.gameObject.GetComponent<EffectAttributes>();

        if(pAttr == null)
            return;

        if ( pAttr.m_PlayingClipName == "wk" || pAttr.m_PlayingClipName == "ds")
        {
            Script_Functions.objPlaySoundEffect(gameObject, SEName);
        }
    }
}
