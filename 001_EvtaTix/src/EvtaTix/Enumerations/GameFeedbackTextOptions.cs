namespace EvtaTix.Enumerations
{
    /// <summary>
    /// The feedback a board shows over itself: the match tiers' words (VFXManager picks one of a
    /// tier's A..F at random), the shuffle notice and the collect effects. GameBoardAnimator finds
    /// its TextInfo by this value; 0 is no feedback (an unset AdditionalText, ShufflingList's empty item).
    /// </summary>
    public enum GameFeedbackTextOptions
    {
        Invalid_Feedback_Item = 0,
        MatchFeedback_Tier1A,
        MatchFeedback_Tier1B,
        MatchFeedback_Tier1C,
        MatchFeedback_Tier1D,
        MatchFeedback_Tier1E,
        MatchFeedback_Tier1F,
        MatchFeedback_Tier2A,
        MatchFeedback_Tier2B,
        MatchFeedback_Tier2C,
        MatchFeedback_Tier2D,
        MatchFeedback_Tier2E,
        MatchFeedback_Tier2F,
        MatchFeedback_Tier3A,
        MatchFeedback_Tier3B,
        MatchFeedback_Tier3C,
        MatchFeedback_Tier3D,
        MatchFeedback_Tier3E,
        MatchFeedback_Tier3F,
        MatchFeedback_Shuffle,
        MatchFeedback_Collectible,
        MatchFeedback_HiddenObjects
    }
}
