using SomaSim.Math;
using System;


public class RandomNumberManager : SingletonGameObject<RandomNumberManager>
{
    /// <summary>
    /// Two separate generators are kept, so reseeding the board session stream never shifts the
    /// game-persistent stream.
    /// </summary>
    IRandom _boardSessionRandom = new SomaSim.Math.TinyMT();
    IRandom _gamePersistentRandom = new SomaSim.Math.TinyMT();

    uint _currentBoardSessionSeed = 0;
    uint _gamePersistentSeed = 0;

    bool _initialized = false;

    void Start()
    {
        // Start always uses fresh seeds. A later Init or RegenerateBoardSessionSeed call replaces
        // them.
        Init(false, 0, 0);
    }

    private IRandom GetRandomInterface(bool boardSessionRandom)
    {
        
        if (!_initialized)
        {
            // Until Init runs, every Range or GenerateFloat call logs this error and returns 0.
            EvtaTix.Utilities.DebugLog.LogError("Random number generators not initialized prior to use!");
            return (null);
        }

        return boardSessionRandom ? _boardSessionRandom : _gamePersistentRandom;
    }

    private uint GetNewSeed()
    {
        // Mixes wall-clock ticks with Unity's random value, then keeps only the low 32 bits.
        return ((uint)(DateTime.Now.Ticks ^ UnityEngine.Random.Range(int.MinValue, int.MaxValue)));
    }

    public void Init(bool overrideSeeds, uint gamePersistentOverrideSeed, uint boardSessionOverrideSeed)
    {
        uint gamePersistentSeed = overrideSeeds ? gamePersistentOverrideSeed : GetNewSeed();
        _gamePersistentRandom.Init(gamePersistentSeed);
        _gamePersistentSeed = gamePersistentSeed;

        RegenerateBoardSessionSeed(overrideSeeds, boardSessionOverrideSeed);

        _initialized = true;

    }

    public uint CurrentBoardSessionSeed
    {
        get
        {
            return (_currentBoardSessionSeed);
        }
    }

    public uint GamePersistantSeed
    {
        get
        {
            return (_gamePersistentSeed);
        }
    }

    /*This function is used to regenerate _currentBoardSessionSeed at the beginning of a board session (including skunk works, boost mode etc).
    It allows for a single function that both overrides the seed for board session determinism as well as also generating a randomly seeded session for the purpose of RNG during a board session. */
    public uint RegenerateBoardSessionSeed(bool overrideSeed = false, uint seedForOverride = 0)
    {
        // Reusing a given override seed reproduces the same board-session sequence.
        uint boardSessionSeed = overrideSeed ? seedForOverride : GetNewSeed();
        _boardSessionRandom.Init(boardSessionSeed);
        _currentBoardSessionSeed = boardSessionSeed;
        return boardSessionSeed;
    }

    public int Range(int min, int max, bool boardSessionRandom = true)
    {
        IRandom random = GetRandomInterface(boardSessionRandom);
        if (random == null)
        {
            return (0);
        }

        // Returns min directly when min equals max, so the generator is never asked for an empty
        // range.
        if (min==max) { return(min); } //spoof min and max return min warrant they are the same
        return random.Generate(min, max);                                                                
    }

    public float Range(float min, float max, bool boardSessionRandom = true)
    {
        IRandom random = GetRandomInterface(boardSessionRandom);
        if (random == null)
        {
            return (0);
        }

        return random.Generate(min, max);
    }

    public float GenerateFloat(bool boardSessionRandom = true)
    {
        IRandom random = GetRandomInterface(boardSessionRandom);
        if (random == null)
        {
            return (0);
        }

        return (random.GenerateFloat());
    }
}
