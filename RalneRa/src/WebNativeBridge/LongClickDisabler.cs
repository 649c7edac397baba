/*
 * Swallows long clicks by reporting each one as already handled.
 */
using Java.Lang;
using Android.Views;

namespace RalneRa.WebNativeBridge
{
	class LongClickDisabler : Object, View.IOnLongClickListener
	{
		public bool OnLongClick(View v)
		{
			return true;
		}
	}
}
