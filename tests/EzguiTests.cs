using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The widget stand-in as the game's windows join it.</summary>
	[Collection("Engine")]
	public class EzguiTests
	{
		static POINTER_INFO Tap()
		{
			POINTER_INFO ptr = new POINTER_INFO();
			ptr.evt = POINTER_INFO.INPUT_EVENT.TAP;
			return ptr;
		}

		static UISliderEx NewSlider(int small, int large)
		{
			UISliderEx slider = new GameObject("Slider").AddComponent<UISliderEx>();
			slider.m_IncreaseButton = new GameObject("Increase").AddComponent<EZUIButton>();
			slider.m_DecreaseButton = new GameObject("Decrease").AddComponent<EZUIButton>();
			slider.LargeValue = large;
			slider.SmallValue = small;
			return slider;
		}

		[Fact]
		public void ButtonTapCallsTheNamedMethodOfItsScript()
		{
			UISliderEx slider = NewSlider(0, 4);
			EZUIButton button = slider.m_IncreaseButton;
			button.scriptWithMethodToInvoke = slider;
			button.methodToInvoke = "OnIncreaseTap";

			button.OnInput(Tap());

			Assert.Equal(1, slider.CurrentNumberValue);
			Assert.Equal(0.25f, slider.Value);
			Assert.Same(button, UIManager.GetInvoker("OnIncreaseTap"));
		}

		[Fact]
		public void SliderValueChangeReachesItsDelegate()
		{
			UISliderEx slider = NewSlider(2, 12);
			IUIObject changed = null;
			slider.SetValueChangedDelegate(delegate(IUIObject obj) { changed = obj; });

			slider.ScrollKnobMoved(null, 0.5f);

			Assert.Same(slider, changed);
			Assert.Equal(7, slider.ValueConversion());
		}

		[Fact]
		public void TextFieldCommitCallsTheCommitDelegate()
		{
			UITextField field = new GameObject("Input").AddComponent<UITextField>();
			string committed = null;
			field.SetCommitDelegate(delegate(IKeyFocusable control) { committed = control.Content; });

			field.SetInputText("/help");
			field.Commit();

			Assert.Equal("/help", committed);
		}

		[Fact]
		public void ScrollListAddsRemovesAndRenumbersItems()
		{
			UIScrollList list = new GameObject("List").AddComponent<UIScrollList>();
			UIListItemContainer[] rows = new UIListItemContainer[3];
			for (int i = 0; i < rows.Length; i++)
			{
				rows[i] = new GameObject("Row" + i).AddComponent<UIListItemContainer>();
				list.AddItem(rows[i]);
			}

			list.RemoveItem(rows[0], true);

			Assert.Equal(2, list.Count);
			Assert.Same(rows[2], list.GetItem(1));
			Assert.Equal(1, rows[2].Index);
			Assert.Same(list.transform, rows[1].transform.parent);
		}
	}
}
