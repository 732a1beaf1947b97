using System;
using System.Collections;
using System.Collections.Generic;
using EvtaTix.Analytics;
using EvtaTix.Utilities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Records FPS, memory and draw-call figures for named modules and sends each module to analytics
/// as a "benchmarkmodule" event when it ends.
/// </summary>
public class BenchmarkSystem : SingletonGameObject<BenchmarkSystem> {
    [SerializeField] private BenchmarkHUD _benchmarkHudPrefab;
    
    private float _accum; // accumulating frames' deltaTimes
    private int _frames; // total amount of frames
    private float _fps; // current calculated FPS
    private float _minFPS; // minimum recorded FPS
    private float _maxFPS; // maximum recorded FPS
    private float _avgFPS; // average recorded FPS
    private List<float> _storedFrames; // store frame fps data

    private bool _paused; // benchmark system running
    private DateTime _startTime; // datetime of module start

    private List<BenchmarkModule> _activeModules; // benchmarking modules

    private float _memoryInterval; // seconds interval between data measures
    private bool _runningMemory; // coroutine running
    private float _drawCallInterval; // seconds interval between data measures
    private bool _runningDrawCalls; // coroutine running
    
    private uint _mainMemory; // total unity memory
    private uint _mainHeap; // total unity memory heap
    private uint _monoMemory; // total mono memory
    private uint _monoHeap; // total mono memory heap

    private uint _mainPeak; // total unity memory peak value
    private uint _mainHeapPeak; // total unity memory heap peak
    private uint _monoPeak; // total mono memory peak
    private uint _monoHeapPeak; // total mono memory heap peak 

    private Renderer[] _renderObjects; // array of Renderer objects
    private Image[] _imageObjects; // array of Image objects
    private int _rendererCalls; // total number of drawcalls from Renderer objects
    private int _spriteCalls; // total number of drawcalls from Sprite objects
    private int _imageCalls; // total number of drawcalls from Image objects
    private bool _ready; // benchmark hud and config setup
    private bool _setup; // setup run check
    private BenchmarkHUD _benchmarkHud; // benchmark hud objects
    private BenchmarkConfig _config; // config profile object

    public string CurrentBenchmarkMode {
        get { return _config != null ? _config.Mode : "disabled"; }
    }

    private void Awake() {
        // Nothing is measured until StartModule runs; the running flags start true so neither
        // coroutine launches from Update before then.
        _paused = true; // startup systems paused
        _memoryInterval = 5f; // default memory reading interval in seconds
        _drawCallInterval = 1f; // default draw call reading interval in seconds
        _runningMemory = true; // memory coroutine running
        _runningDrawCalls = true; // draw calls coroutine running
        ResetValues(); // reset all measured values to defaults
        _storedFrames = new List<float>(); // initialize list for frame fps data
        _activeModules = new List<BenchmarkModule>(); // initialize list for benchmark modules
        Events.Instance.AddListener<LevelEvent>(OnLevelEvent);
    }

    public override void OnDestroy() {
        Events.Instance.RemoveListener<LevelEvent>(OnLevelEvent);
        base.OnDestroy();
    }

    private void Update() {
        if (_paused) {
            return;
        }
        GatherFPSData();
        if (!_runningMemory) {
            StartCoroutine(GatherMemoryData());
        }
        if (!_runningDrawCalls) {
            StartCoroutine(GatherDrawCallData());
        }
    }

    private void OnLevelEvent(LevelEvent ev) {
        // The module id is built from the last played level, so it only ends a module started with
        // the "Play_Level_<id>" id.
        string levelID = "Play_Level_" + SingletonGameObject<PlayerPersistenceManager>.Instance.LastPlayedLevel.LevelId;

        if (ev.Type == LevelEvent.EventType.Success || ev.Type == LevelEvent.EventType.Fail) {
            FinishModule(levelID);
        }
    }
    
    // reset measured values to default
    private void ResetValues() {
        _accum = 0;
        _frames = 0; 
        // Minimum starts at MaxValue and maximum at MinValue so the first reading always replaces
        // both.
        _fps = float.MinValue;
        _minFPS = float.MaxValue;
        _maxFPS = float.MinValue;
        _avgFPS = float.MinValue;
        _mainMemory = 0;
        _mainHeap = 0;
        _monoMemory = 0;
        _monoHeap = 0;
        _mainPeak = 0;
        _mainHeapPeak = 0;
        _monoPeak = 0;
        _monoHeapPeak = 0;
        _rendererCalls = 0;
        _spriteCalls = 0;
        _imageCalls = 0;
    }

    // destroy benchmark object
    public void DisableBenchmarking() {
        DebugLog.LogWarning("BenchmarkSystem DisableBenchmarking");
        Destroy(this.gameObject);
    }
    
    // instantiate benchmark hud and initialize with passed in config file
    public void EnableBenchmarking(BenchmarkConfig config) {
        if (config == null) {
            DisableBenchmarking();
            return;
        }

        _config = config;

        DebugLog.LogWarning("BenchmarkSystem Starting " + this.gameObject.name);
        // The HUD is parented to the game canvas; StartModule and GatherFPSData use _benchmarkHud,
        // so this must run before a module starts.
        GameObject g = Instantiate(_benchmarkHudPrefab.gameObject, SingletonGameObject<GameCanvas>.Instance.transform, false) as GameObject;
        _benchmarkHud = g.GetComponent<BenchmarkHUD>();
    }
    
    // begin module benchmarking
    public void StartModule(string theID, string mapName) {
        string id = "Module_" + theID;
        // Ids containing "Transition" freeze measuring and show loading text; any other id starts
        // FPS and memory sampling.
        if (id.Contains("Transition")) {
            _paused = true;
            _runningMemory = true;
            _runningDrawCalls = true;
            
            if (!String.IsNullOrEmpty(mapName)) {
                id += mapName;
            }

            // Unlike the module text below, this call has no null check, so a transition needs the
            // HUD to exist.
            _benchmarkHud.SetLoadingText();
        }
        else {
            _paused = false;
            _runningMemory = false;
            _runningDrawCalls = false;
        }

        ResetValues();
        _storedFrames.Clear(); // drop frame data from earlier modules
        // Read after ResetValues so the starting values and the peaks begin from this module's
        // first reading.
        GetMemoryData(); // get memory information to store as starting values

        // At most five modules are kept; after that the last one is reused and overwritten by the
        // new start.
        if (_activeModules.Count < 5) {
            _activeModules.Add(new BenchmarkModule());
        }
        BenchmarkModule tmpModule = _activeModules[_activeModules.Count-1];
        tmpModule.ID = id;
        tmpModule.StartTime = DateTime.Now;
        tmpModule.StartingMemory = _mainMemory;
        tmpModule.StartingMemoryHeap = _mainHeap;
        tmpModule.StartingMonoMemory = _monoMemory;
        tmpModule.StartingMonoMemoryHeap = _monoHeap;

        if (_benchmarkHud != null) {
            _benchmarkHud.moduleText.text = id; // update module text
        }
    }

    // end module benchmarking
    public void FinishModule(string theID, bool timing = false) {
        if (_activeModules.Count > 0 && !String.IsNullOrEmpty(theID)) {
            // Update module fields
            int theIndex = _activeModules.Count - 1;
            for (int i = 0; i < _activeModules.Count; i++) {
                if (_activeModules[i].ID == "Module_" + theID) {
                    theIndex = i;
                    break;
                }
            }

            BenchmarkModule module = _activeModules[theIndex];

            // Store fps minimum, maximum, and average from only fps modules
            module.Timing = timing;
            // Timing modules take a final memory read and skip FPS and draw-call figures, which
            // Report also leaves out.
            if (module.Timing) { 
                GetMemoryData(); // get last readings for timing only modules
            } 
            else if (!module.Timing) {
                module.MinimumFPS = _minFPS;
                module.MaximumFPS = _maxFPS;
                if (_avgFPS == float.MinValue) { // no full batch yet, average the stored frames
                    _avgFPS = 0;
                    for (int i = 0; i < _storedFrames.Count; i++) {
                        _avgFPS += _storedFrames[i];
                    }
                    if (_storedFrames.Count > 0) {
                        _avgFPS /= _storedFrames.Count;
                    }
                }
                module.AverageFPS = _avgFPS;
                module.DrawCallsGeoPeak = _rendererCalls;
				module.DrawCallsSpritePeak = _spriteCalls;
				module.DrawCallsImagePeak = _imageCalls;
            }

            // Calculate info
            module.EndTime = DateTime.Now;
            module.ElapsedTime = (DateTime.Now - module.StartTime).ToString();
            module.FinalMemory = _mainMemory;
            module.FinalMemoryHeap = _mainHeap;
            module.FinalMonoMemory = _monoMemory;
            module.FinalMonoMemoryHeap = _monoHeap;
            module.MemoryPeak = _mainPeak;
            module.MemoryHeapPeak = _mainHeapPeak;
            module.MonoPeak = _monoPeak;
            module.MonoHeapPeak = _monoHeapPeak;

            // Report
            if (_activeModules.Count > 1) {
                for (int i = 0; i < _activeModules.Count; i++) {
                    Report(_activeModules[i]);
                }
            }
            else {
                Report(module);
            }
            
            // Clearing means a later FinishModule does nothing until StartModule adds a module
            // again.
            _activeModules.Clear(); // Clear module list
            
            // Freeze benchmark system
            _paused = true;
            _runningMemory = true;
            _runningDrawCalls = true;
        }
    }

    // grab frame data
    private void GatherFPSData() {
        // Frames per second scaled by time scale, e.g. a 0.02 s frame at scale 1 gives 50. A time
        // scale of 0 gives 0 FPS.
        _accum += Time.deltaTime > 0f ? Time.timeScale / Time.deltaTime : 0f; // calculate fps by deltaTime
        ++_frames;
        _fps = _accum / _frames; // average fps by frames

        if (_fps < _minFPS) {
            _minFPS = _fps; // store minimum fps
            _benchmarkHud.minFPSText.text = string.Format("{0:F2} MIN FPS", _minFPS); // update fps text
        }

        if (_fps > _maxFPS) {
            _maxFPS = _fps; // store maximum fps
            _benchmarkHud.maxFPSText.text = string.Format("{0:F2} MAX FPS", _maxFPS); // update fps text
        }

        string format = string.Format("{0:F2} FPS", _fps);
        // The accumulator resets each frame, so _fps is the current frame's value, not a running
        // average.
        _accum = 0;
        _frames = 0;

        _benchmarkHud.fpsText.text = format; // update fps text
        
        _storedFrames.Add(_fps); // store new frame data
        
        // Average is over a batch of 101 frames, then the batch starts over, so the shown average
        // only changes once per batch.
        if (_storedFrames.Count > 100) { // calculate average fps for last 100 frames
            _avgFPS = 0;
            for (int i = 0; i < _storedFrames.Count; i++) {
                _avgFPS += _storedFrames[i];
            }

            _avgFPS /= _storedFrames.Count; // average of fps added
            _benchmarkHud.avgText.text = string.Format("{0:F2} AVG FPS", _avgFPS); // update average fps text object
            _storedFrames.Clear();
        }
    }
    
    // grab drawcall data interval
    private IEnumerator GatherDrawCallData() {
        // Sets the flag before testing it, so the early exit never triggers.
        _runningDrawCalls = true;
        if (!_runningDrawCalls) {
            yield break;
        }
        yield return new WaitForSeconds(_drawCallInterval);
        
        // Count total drawcalls from geo
        _renderObjects = null;
        // Scans every Renderer in the scene; draw calls are estimated as the number of distinct
        // materials among visible objects.
        _renderObjects = FindObjectsOfType(typeof(Renderer)) as Renderer[]; // grab all renderer objects
        int rendererCalls = 0;
        int spriteCalls = 0;
        List<Material> rendMats = new List<Material>();
        List<Material> spriteMats = new List<Material>();

        if (_renderObjects != null && _renderObjects.Length > 0) {
            for (int i = 0; i < _renderObjects.Length; i++) {
                if (_renderObjects[i] != null) {
                    Renderer rend = _renderObjects[i];
                    SpriteRenderer sprite = _renderObjects[i].GetComponent<SpriteRenderer>();
                    if (rend != null && sprite == null) { // geo objects
                        if (rend.isVisible) {
                            bool add = true;
                            if (rendMats.Count > 0) {
                                for (int j = 0; j < rendMats.Count; j++) {
                                    // Reading .material on a Renderer gives it its own material
                                    // instance, so shared materials can still count as separate.
                                    if (rendMats[j] == rend.material) {
                                        add = false;
                                        break;
                                    }
                                }
                            }
                           
                            if (add) { // if material unique add new draw call
                                rendMats.Add(rend.material);
                                rendererCalls++;
                            }
                        }
                    }
                    else if(rend != null && sprite != null) { // sprite objects
                        if (sprite.isVisible) {
                            bool add = true;
                            if (spriteMats.Count > 0) {
                                for (int j = 0; j < spriteMats.Count; j++) {
                                    if (spriteMats[j] == sprite.material) {
                                        add = false;
                                        break;
                                    }
                                }
                            }
                           
                            if (add) { // if material unique add new draw call
                                spriteMats.Add(sprite.material);
                                spriteCalls++;
                            }
                        }
                    }
                }
            }
        }
        
        // Count total drawcalls from ui images
        _imageObjects = null;
        _imageObjects = FindObjectsOfType(typeof(Image)) as Image[]; // grab all UI Image objects
        int imageCalls = 0;
        List<Texture2D> imageAtlases = new List<Texture2D>();
        if (_imageObjects != null && _imageObjects.Length > 0) {
            for (int i = 0; i < _imageObjects.Length; i++) {
                if ((_imageObjects[i] != null && _imageObjects[i].sprite != null) && _imageObjects[i].enabled) {
                    bool add = true;
                    if (imageAtlases.Count > 0) {
                        for (int j = 0; j < imageAtlases.Count; j++) {
                            // UI images are counted by distinct sprite texture, standing for one
                            // draw call per atlas.
                            if (imageAtlases[j] == _imageObjects[i].sprite.texture) {
                                add = false;
                                break;
                            }
                        }
                    }

                    if (add) {
                        imageAtlases.Add(_imageObjects[i].sprite.texture);
                        imageCalls++;
                    }
                }
            }
        }

        rendMats.Clear();
        spriteMats.Clear();
        imageAtlases.Clear();
        
        _benchmarkHud.drawCallRendText.text = String.Format("{0:F2} DC_Rend", rendererCalls); // update drawcall rend text
        _benchmarkHud.drawCallSpriteText.text = String.Format("{0:F2} DC_Sprite", spriteCalls); // update drawcall sprite text
        _benchmarkHud.drawCallImageText.text = String.Format("{0:F2} DC_Image", imageCalls); // update drawcall image text

        // Only the highest count since the last reset is kept, and it is stored as the module's
        // draw-call peak.
        if (_rendererCalls < rendererCalls) {
            _rendererCalls = rendererCalls;
        }
        if (_spriteCalls < spriteCalls) {
            _spriteCalls = spriteCalls;
        }
        if (_imageCalls < imageCalls) {
            _imageCalls = imageCalls;
        }
        
        // Clearing the flag lets another draw-call pass start.
        _runningDrawCalls = false; // Stop coroutine for new one to run
    }

    // grab memory data interval
    private IEnumerator GatherMemoryData() {
        _runningMemory = true;
        // Update starts this only while _runningMemory is false, so at most one memory read waits
        // at a time, one per interval.
        yield return new WaitForSeconds(_memoryInterval);
        GetMemoryData(); // get current memory values
        yield return new WaitForEndOfFrame();
        _runningMemory = false; // Stop coroutine for new one to run
    }

    // grab memory data
    private void GetMemoryData() {
        uint tmpMemory = Profiler.GetTotalAllocatedMemory();
        // Shift by 10 and divide by 1024 turns bytes into whole megabytes, e.g. 52428800 bytes
        // gives 50.
        _mainMemory = tmpMemory >> 10;
        _mainMemory /= 1024;
        if (_mainMemory > _mainPeak) { // if higher record it as peak
            _mainPeak = _mainMemory;
        }

        uint tmpHeap = Profiler.GetTotalReservedMemory();
        _mainHeap = tmpHeap >> 10;
        _mainHeap /= 1024;
        if (_mainHeap > _mainHeapPeak) { // if higher record its as peak
            _mainHeapPeak = _mainHeap;
        }

        uint tmpMono = Profiler.GetMonoUsedSize();
        _monoMemory = tmpMono >> 10;
        _monoMemory /= 1024;
        if (_monoMemory > _monoPeak) { // if higher record it as peak
            _monoPeak = _monoMemory;
        }

        // When the Mono used size reads zero, the managed heap figure comes from GC.GetTotalMemory
        // instead.
        long tmpMonoHeap = Profiler.GetMonoUsedSize() > 0 ? (long) Profiler.GetMonoHeapSize() : GC.GetTotalMemory(false);
        _monoHeap = (uint) (tmpMonoHeap >> 10);
        _monoHeap /= 1024;
        if (_monoHeap > _monoHeapPeak) { // if higher record it as peak
            _monoHeapPeak = _monoHeap;
        }
    }

    // send module values
    private void Report(BenchmarkModule module) {
        Dictionary<string, object> dict = new Dictionary<string, object>();
        
        dict.Add("module_id", module.ID);
        dict.Add("timestamp_start", module.StartTime.ToString());
        // The end timestamp is taken at report time, not from the module's EndTime.
        dict.Add("timestamp_end", DateTime.Now.ToString());
        dict.Add("elapsed_time", module.ElapsedTime);
        dict.Add("starting_main_memory", module.StartingMemory);
        dict.Add("starting_main_memory_heap", module.StartingMemoryHeap);
        dict.Add("starting_mono_memory", module.StartingMonoMemory);
        dict.Add("starting_mono_memory_heap", module.StartingMonoMemoryHeap);
        dict.Add("final_main_memory", module.FinalMemory);
        dict.Add("final_main_memory_heap", module.FinalMemoryHeap);
        dict.Add("final_mono_memory", module.FinalMonoMemory);
        dict.Add("final_mono_memory_heap", module.FinalMonoMemoryHeap);
        dict.Add("main_memory_peak", module.MemoryPeak);
        dict.Add("main_memory_heap_peak", module.MemoryHeapPeak);
        dict.Add("mono_memory_peak", module.MonoPeak);
        dict.Add("mono_memory_heap_peak", module.MonoHeapPeak);

        if (!module.Timing) {
            dict.Add("minimum_fps", module.MinimumFPS);
            dict.Add("maximum_fps", module.MaximumFPS);
            dict.Add("average_fps", module.AverageFPS);
        }
        
        AnalyticsManager.TrackCustomEvent("benchmarkmodule", dict);
    }
}
