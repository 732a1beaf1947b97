using UnityEngine;

	/// <summary>
	/// Event that communicates with the HUD to update a board value
	/// </summary>
	public class BoardHUDUpdateEvent : GameEvent
	{
		/// <summary>
		/// UPDATE_SCORE is 0 and the rest follow in order. Inserting a member shifts every value
		/// after it.
		/// </summary>
		public enum UpdateEvent
		{
			UPDATE_SCORE = 0,
			UPDATE_MOVES,
			UPDATE_TARGET_COUNT,
			ENABLE_BOOSTER_BUTTONS,
			DISABLE_BOOSTER_BUTTONS,
			ENABLE_PAUSE_BUTTON,
			DISABLE_PAUSE_BUTTON,
			UPDATE_CURRENT_BOARD_IDX,
			LEVEL_SUCCESS,
			LEVEL_FAILED
		}
		
		public string Name;
		public float Delay;
		public string SpecialId;
		public int DeltaOverride = 0;
		public UpdateEvent Event { get; set; }
		
		// Score for the update score event
		public int Score = -1;
		
		// Number of moves for the update moves event
		public int Moves = -1;
		
		// Spawning position of the update
		public Vector3 OriginatedPosition = Vector3.zero;
		public Quaternion OriginatedRotation = Quaternion.identity;
		/// <summary>
		/// -1 means no board index was given, like Score and Moves.
		/// </summary>
		public int CurrentBoardIndex = -1;
	}
