/*
 * Stores chat lines. ChatDataList is an ArrayList of ChatInfo, and allCount stamps each line with
 * an increasing setCount for ordering. ChatObject wraps the list and keeps its own counter.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

namespace Solleren.Data
{
	public class ChatInfo
	{
		public string main;
		public string putname;
		public byte printtype;
		public int setCount;
	}
	
	public class ChatDataList : ArrayList
	{
		/** 全体カウンタ(ソート用) */
		public int allCount=0;
		
		public void SetChatDataList(ChatInfo data)
		{
			data.setCount=allCount;
			allCount++;
			this.Add(data);
		}
		
		/// <summary>
		/// A count of -1 stamps the line with allCount and advances it; for example, allCount 5
		/// gives setCount 5 and leaves allCount at 6. Any other count is stored as given and leaves
		/// the counter unchanged.
		/// </summary>
		public void SetChatDataList(string name, string coment, byte printtype,int count)
		{
			ChatInfo Info = new ChatInfo();
			Info.putname=name;
			Info.main=coment;
			Info.printtype=printtype;
			if (count==-1) {
				Info.setCount = allCount;
				allCount++;
			}else{
				Info.setCount=count;
			}
			this.Add(Info);
		}

		public ChatInfo FindByPrintType(int type)
		{
			// Returns the earliest added line with that print type, or null if there is none.
			return this.Cast<ChatInfo>().Where(indata => indata.printtype == type).FirstOrDefault();
		}
		public ChatInfo FindGetLine(int line)
		{
			// An index outside the list throws, and an element that is not a ChatInfo gives null.
			return this[line] as ChatInfo;
		}
		 
		public void InitData()
		{
			// Resets only the counter; ClearData also empties the list.
			allCount=0;
		}
		
		public void ClearData()
		{
			this.Clear();
			this.InitData();
		}
	}
	
	public class ChatObject
	{
		public ChatDataList	chatDataList=null;
		/** 判定用カウンター */
		public int	setCount=0;

		public void InitChatObject()
		{
			// chatDataList starts out null, so this must run before PushChataData or ChatDataAdd.
			chatDataList = new ChatDataList();
			chatDataList.InitData();
			setCount=0;
		}
		
		public void DeleteChatObject()
		{
		}
		
		public void PushChataData(byte type, string name, string message)
		{
			chatDataList.SetChatDataList(name, message, type,-1);
		}
		
		public void ChatDataAdd(ChatInfo data)
		{
			chatDataList.SetChatDataList(data);
			// Adding through this path advances both the list's allCount and this object's
			// setCount.
			setCount++;

			if(data.printtype==(byte)Oblefen.Defines.MSGPRINT_TYPE.DAMAGEMSG) return; /*ダメージメッセージ*/
		}
	}
}// Solleren.Data
