using UnityEngine;

/// <summary>
/// Values start at 1, so the default value 0 matches no named state.
/// </summary>
public enum GP_QuestState {
	STATE_UPCOMING = 1,   // The quest is upcoming.
	STATE_OPEN = 2,       // The quest is currently open and available for acceptance.
	STATE_ACCEPTED = 3,   // The quest has been accepted by the current player.
	STATE_COMPLETED = 4,  // The quest has been completed.
	STATE_EXPIRED = 5,    // The quest has expired before completion.
	STATE_FAILED = 6,     // The quest failed due to some condition other than expiration (see getFailureReason()).
}
