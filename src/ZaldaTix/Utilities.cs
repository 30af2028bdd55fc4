using UnityEngine;

namespace ZaldaTix
{
	/// <summary>
	/// Helpers shared by the UI components.
	/// </summary>
	public static class Utilities
	{
		/// <summary>
		/// Returns the Canvas on the transform's object or up its parents, or null when there is none.
		/// </summary>
		public static Canvas GetCanvas( Transform transform )
		{
			return transform.GetComponentInParent<Canvas>( );
		}
	}
}
