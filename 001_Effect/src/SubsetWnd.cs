/*
 * A toggled window; when cType is 0, its six buttons send a map change request with subset index 1
 * to 6 and then close through the parent MainStatus. m_bShow tracks the shown state for the
 * no-argument toggle.
 */
using UnityEngine;
using Oblefen.GameData;
using Solleren.NetworkTasks;
using Solleren.Network.Protocols.GameClient.GameServer;



public class SubsetWnd : MonoBehaviour
{
	private bool m_bShow = false;
	public  byte cType;
	
	public SubsetWnd()
	{
	}
	
  	public void ObjShow()
  	{
  		if(m_bShow)
  			ObjShow(false);
  		else
  			ObjShow(true);
  	}
  	  	
  	public void ObjShow(bool bShow)
  	{ 
  		if(bShow){
  			gameObject.SetActive(true);
			m_bShow = true;
  		}else{
  			gameObject.SetActive(false);
			m_bShow = false;
  		}
  	} 
  	  	
  	
  	void OnButtonTap(byte cIndex)
  	{
  		// Any other cType ignores the taps.
  		if(cType == 0){
  			// 서브 서버 이동
  			NetworkTask.PostPacket( new CMD_ChangeMapByClient{cSubSet=cIndex} );
  			gameObject.transform.parent.gameObject.GetComponent<MainStatus>().CloseWnd();
  		}
  	}

  	void OnButton1Tap(){OnButtonTap(1);}
  	void OnButton2Tap(){OnButtonTap(2);}
  	void OnButton3Tap(){OnButtonTap(3);}
  	void OnButton4Tap(){OnButtonTap(4);}
  	void OnButton5Tap(){OnButtonTap(5);}
  	void OnButton6Tap(){OnButtonTap(6);}
  	
  	
  	
}
