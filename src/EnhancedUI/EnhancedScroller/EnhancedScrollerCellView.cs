using UnityEngine;

namespace EnhancedUI.EnhancedScroller {
    /// <summary>
    /// Delegate for cell view visibility change
    /// </summary>
    public delegate void CellViewVisibilityChangedDelegate(EnhancedScrollerCellView cellView);
    
}
