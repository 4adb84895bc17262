// Stand-in for the EnhancedScroller plug-in's cell view, which the scripts only name.
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
	public class EnhancedScrollerCellView : MonoBehaviour { }
}
