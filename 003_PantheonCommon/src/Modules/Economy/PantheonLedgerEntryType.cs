/*
 * Adds game-specific ledger entry types on top of LedgerEntryType. There are nine static
 * instances, and each pairs an internal name with either "consume" or "earn". Usage entries
 * (continue, start life, pre-level booster, booster) use "consume". Refunds, win rewards and idle
 * chest collection use "earn".
 */
using TorneVik.Common;

namespace Pantheon.Common.Modules.Economy
{
    public class PantheonLedgerEntryType : LedgerEntryType
    {
        /// <summary>
        /// Passes all three arguments straight to the base constructor. Every instance declared
        /// below omits legacyValue, so it stays null.
        /// </summary>
        public PantheonLedgerEntryType(string internalValue, string titanTransactionType, int? legacyValue = null)
            :base(internalValue, titanTransactionType, legacyValue)
        {
        }
        public static readonly LedgerEntryType PuzzleContinueUsed = 
            new PantheonLedgerEntryType("PuzzleContinueUsed", "consume");
        /// <summary>
        /// A refund entry mirrors the name of the entry it reverses and switches the second
        /// argument from "consume" to "earn". PuzzleBoosterConsumedRefund follows the same pairing.
        /// </summary>
        public static readonly LedgerEntryType PuzzleContinueUsedRefund =
            new PantheonLedgerEntryType("PuzzleContinueUsedRefund", "earn");
        public static readonly LedgerEntryType PuzzleStartLifeConsumed =
            new PantheonLedgerEntryType("PuzzleStartLifeConsumed", "consume");
        public static readonly LedgerEntryType PuzzlePreLevelBoosterConsumed =
            new PantheonLedgerEntryType("PuzzlePreLevelBoosterConsumed", "consume");
        public static readonly LedgerEntryType PuzzleBoosterConsumed =
            new PantheonLedgerEntryType("PuzzleBoosterConsumed", "consume");
        public static readonly LedgerEntryType PuzzleBoosterConsumedRefund =
            new PantheonLedgerEntryType("PuzzleBoosterConsumedRefund", "earn");
        public static readonly LedgerEntryType PuzzleWinLifeRegained =
            new PantheonLedgerEntryType("PuzzleWinLifeRegained", "earn");
        public static readonly LedgerEntryType PuzzleWinXpGained =
            new PantheonLedgerEntryType("PuzzleWinXpGained", "earn");
        public static readonly LedgerEntryType IdleChestCollected =
            new PantheonLedgerEntryType("IdleChestCollected", "earn");
    }
}
