/*
 * Plays the DoubleClick dynamic effect and writes the Multiply text for Nums into the first
 * bitmap-font text under the effect's object. It stops silently if there is no object or no such
 * text.
 */
namespace com.bribevex.Context.UI
{
	using com.bribevex.Common;
	using com.bribevex.SDK;
	using BmpFontText = com.bribevex.SDK.UI.BmpFontText;
	using UIDynamicEffectName = com.bribevex.SDK.UI.UIDynamicEffectName;
	
	using UnityEngine;
	
	public class ShowDoubleClickCommand : UIBaseCommand
	{
		[Inject]
		public int Nums {get; set;}

		public override void Execute()
		{
			ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.DoubleClick, null, null).Play((GameObject viewGameObject) =>
			{
				if (null == viewGameObject)
				{
					return;
				}
				BmpFontText bmpFontText = viewGameObject.GetComponentInChildren<BmpFontText>();
				if (null == bmpFontText)
				{
					return;
				}
				bmpFontText.bmpText =ManagerMediator.TextDict.GetString(TextDictType.Multiply, Nums);
			});
		}

	}

}
