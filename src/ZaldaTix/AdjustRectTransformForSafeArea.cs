/*
 * Insets this element's top and bottom edges by the screen's safe-area margins, converted from
 * pixels to canvas units.
 */
using UnityEngine;

namespace ZaldaTix
{
	/// <summary>
	/// Adjusts the RectTransform's top and bottom offsets to fit the screen's safe area.
	/// </summary>
	public class AdjustRectTransformForSafeArea : UIMonoBehaviour
	{
		[SerializeField]
		protected bool adjustForBannerAd;
		
		protected virtual void Start( )
		{
			AdjustScreen( );
		}

		protected void AdjustScreen( )
		{
			Rect safeArea = Screen.safeArea;
			float yMin = safeArea.yMin;
			float yMax = safeArea.yMax;
			
			float viewportBottom = yMin;
			// Top margin in pixels, e.g. a height of 2436 minus a yMax of 2358 gives 78.
			float viewportTop = Screen.height - yMax;
			
			// Converts pixels to canvas units: a scale factor of 3 turns 78 into 26.
			float canvasScale = 1 / Utilities.GetCanvas( transform ).scaleFactor;
			float adjustmentBottom = viewportBottom * canvasScale;
			float adjustmentTop = viewportTop * canvasScale;
			
			// Negated because offsetMax grows upward, so this pulls the top edge down.
			RectT.offsetMax = new Vector2( RectT.offsetMax.x, -adjustmentTop );
			RectT.offsetMin = new Vector2( RectT.offsetMin.x, adjustmentBottom );
		}

		private void OnAdManagerInitialized( )
		{
			AdjustScreen( );
		}
	}
}
