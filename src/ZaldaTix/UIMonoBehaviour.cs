using UnityEngine;

namespace ZaldaTix
{
	/// <summary>
	/// A MonoBehaviour on a UI object, whose transform is a RectTransform.
	/// </summary>
	public class UIMonoBehaviour : MonoBehaviour
	{
		/// <summary>
		/// This object's transform as a RectTransform.
		/// </summary>
		public RectTransform RectT
		{
			get
			{
				return transform as RectTransform;
			}
		}
	}
}
