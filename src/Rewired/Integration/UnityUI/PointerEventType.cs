using UnityEngine;

namespace Rewired.Integration.UnityUI {

    /// <summary>
    /// UnityUI pointer event type.
    /// </summary>
    public enum PointerEventType {
        /// <summary>
        /// Mouse pointer event.
        /// </summary>
        Mouse = 0,
        /// <summary>
        /// Touch pointer event.
        /// </summary>
        Touch = 1,
    }
}
