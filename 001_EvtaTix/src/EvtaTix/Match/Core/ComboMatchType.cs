/*
 * Bit flags for kinds of match, so several kinds can be combined in one value.
 */
using System;
namespace EvtaTix.Match.Core
{
    [System.Flags]
    public enum ComboMatchType
    {
        None     = 0,

        /// <summary>
        /// Each kind takes one bit, so MatchFour combined with MatchL is 2 | 16 = 18.
        /// </summary>
        Regular  = 1<<0,
        MatchFour= 1<<1,
        MatchFive= 1<<2,
        MatchSix = 1<<3,
        MatchL   = 1<<4,
        MatchT   = 1<<5
    }

}
