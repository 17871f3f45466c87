/*
 * Pulses this object's scale in a loop. OnEnable sets both flags, Update starts PlayAnima whenever
 * the last pass has finished, and the first pass after enabling adds an intro scale fade between
 * 2.5 and 1.1 before the repeated pulses between 1.1 and 1.4.
 */
using UnityEngine;
using System.Collections;

public class System80021 : MonoBehaviour 
{
    private bool m_bFinished;
	private bool m_bTargetChanged;

	// Use this for initialization
	void Start () {}

	// Update is called once per frame
	void Update ()
	{
		if(m_bFinished)
		{
			StartCoroutine(PlayAnima());
		}
	}
	
	void OnEnable()
	{
		m_bFinished = true;
		m_bTargetChanged = true;
	}

	public void Execute()
	{
		// Deactivating stops the running coroutines, and reactivating runs OnEnable, so the intro
		// plays again from the start.
		this.gameObject.SetActive(false);
		this.gameObject.SetActive(true);
	}
	
	IEnumerator PlayAnima()
	{
		m_bFinished = false;
		
		Vector3 scaleOrigin = new Vector3(1.1f, 1.1f, 1.1f);

	    if(m_bTargetChanged)
	    {
			Effect.Function.Script_Functions.objSetScaleFade(this, this.gameObject,
				new Vector3(2.5f, 2.5f, 2.5f), scaleOrigin, 15, 0);
            
			yield return new WaitForSeconds(0.25f);
			
			yield return new WaitForSeconds(0.25f);

			m_bTargetChanged = false;
	    }
        
	    int nMaxTimes = 2;
		for(int i = 0 ; i < nMaxTimes; ++i)
		{
			Effect.Function.Script_Functions.objSetScaleFade(this, this.gameObject, scaleOrigin,
                    new Vector3(1.4f, 1.4f, 1.4f), 12, 0);
			yield return new WaitForSeconds(0.2f);
			
			Effect.Function.Script_Functions.objSetScaleFade(this, this.gameObject,
				new Vector3(1.4f, 1.4f, 1.4f), scaleOrigin, 12, 0);
			
			yield return new WaitForSeconds(0.2f);
		}
        
		m_bFinished = true;
	    yield break;
	}

}
