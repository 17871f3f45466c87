/*
 * Shows battle drops in two parallel label arrays, one for names and one for counts. Initialize
 * keeps the GUI camera and applies it to both containers, AddDropItemAt fills the slot at one
 * index in both arrays, and ClearDropItem blanks every slot.
 */
using UnityEngine;

public class BattleResultDropItem: MonoBehaviour
{	
	public EZScreenPlacement dropItemContainer;
	public EZScreenPlacement dropItemCountContainer;
	
	public SpriteText[] dropItem;
	public SpriteText[] dropItemCount;

	Camera guiCamera;

	public void Initialize(Camera guiCamera)
	{
		this.guiCamera = guiCamera;
		
		dropItemContainer.SetCamera(guiCamera);
		dropItemCountContainer.SetCamera(guiCamera);
	}
	
	public void AddDropItemAt(int index, string itemName, int itemCount)
	{
		SpriteText drop = dropItem[index];
		drop.SetCamera(guiCamera);
		drop.Text = itemName;

		SpriteText count = dropItemCount[index];
		count.SetCamera(guiCamera);
		// A count of 3 shows as "x 3".
		count.Text = "x " + itemCount;
	}
	
	public void ClearDropItem()
	{
		foreach (SpriteText item in dropItem)
		{
			item.Text = string.Empty;
		}
		
		foreach (SpriteText count in dropItemCount)
		{
			count.Text = string.Empty;
		}
	}
}
