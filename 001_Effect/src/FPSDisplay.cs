/*
 * Counts rendered frames over roughly one-second windows and exposes the latest count through
 * fpsRate, which reads zero until the first window ends.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour {
    float elapsedTime; //経過時間 [sec]
    int accumulateFrames; //蓄積フレーム数
    int fps; //最新の計算値
    
    public int fpsRate {
        get { return fps; }
    }

    // - initialize --------------------------
    void Start ()
    {
        enabled = true;
        elapsedTime = 0.0f;
        accumulateFrames = 0;
    }
	
	// Update is called once per frame
	void Update () {
        elapsedTime += Time.deltaTime;
        accumulateFrames++;

        // Strictly greater, so a window closes on the first frame past one second.
        if (elapsedTime > 1.0f) {
            fps = accumulateFrames;
            elapsedTime = 0.0f;
            accumulateFrames = 0;
        }
    }
}
