/// <summary>
/// The texts the board shows over itself: the praise for cascades (three tiers of six, picked in
/// turn), and the collectible, hidden object and shuffle notices. Each tier runs A to F, so the
/// range between its first and last member holds it.
/// </summary>
public enum GameFeedbackTextOptions
{
    Invalid_Feedback_Item,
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
    MatchFeedback_Collectible,
    MatchFeedback_HiddenObjects,
    MatchFeedback_Shuffle
}
