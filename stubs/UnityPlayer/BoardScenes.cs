// Stand-in for the board's Unity scenes, which are not written: the board scene (BoardManager with its
// BoardHUD, its buttons off the board, GameBoardDoor and the "Board" object, and the board's pieces as the
// pooling manager's prefabs held them) and the generic top screen loaded beside it. With the player's
// --level option the board scene is the level-testing scene: the level file is read into LevelManager in
// the level editor's mode, and LevelTestManager lets the AI play it TotalRuns times (none: the input
// script plays it).
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace UnityPlayer
{
    public static partial class Scenes
    {
        /// <summary>How many plays the AI makes of the --level file (the --runs option); 0 leaves the board to the input script.</summary>
        public static int LevelTestRuns = 1;

        /// <summary>The pieces' names as BoardPieceInfo.Name gives them: a colour and a type for gems.</summary>
        private static readonly string[] GemColors = { "Blue", "Red", "Yellow", "Orange", "Green", "Purple", "Rainbow" };

        private static readonly string[] BonusTypes = { "HMatchFour", "VMatchFour", "MatchT", "MatchL", "MatchFive", "MatchSix" };

        private static readonly string[] BoosterNames =
        {
            "SINGLE_BREAKER", "ROW_BREAKER", "COLUMN_BREAKER", "PLUS_BREAKER", "FREE_SWAP", "COLOR_BREAKER",
            "STAR_BREAKER", "X_BREAKER", "EXPLOSION_BREAKER", "DOUBLE_ROW_BREAKER", "DOUBLE_COLUMN_BREAKER",
        };

        /// <summary>
        /// The board: its pieces join the pool before BoardManager wakes (it starts the pool), the door opens
        /// on its animation's end, and the HUD sits on the game canvas.
        /// </summary>
        public static void BoardScene()
        {
            if (Player.LevelFile != null)
            {
                StartLevelTest(File.ReadAllText(Player.LevelFile));
            }

            AddBoardPrefabsToPool();

            // The board's effects, holding the pieces' animation clips: blank clips of a quarter second,
            // one for each clip name of the game's constants (a side's clips for each side).
            GameObject vfx = Build("VFXManager", "VFXManager");
            Type vfxType = EngineHost.FindType("VFXManager");
            if (vfxType != null)
            {
                var clips = new System.Collections.Generic.List<AnimationClip>();
                foreach (FieldInfo constant in EngineHost.FindType("EvtaTix.Constants.Constants").GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (constant.Name.EndsWith("AnimationName") || constant.Name.EndsWith("AnimName"))
                    {
                        string clip = (string)constant.GetValue(null);
                        foreach (string side in clip.Contains("$SIDE$") ? new[] { "Up", "Down", "Left", "Right" } : new[] { "" })
                        {
                            clips.Add(new AnimationClip { name = clip.Replace("$SIDE$", side), length = 0.25f, legacy = true });
                        }
                    }
                }
                SetField(vfx.GetComponent(vfxType), "_animationsClips", clips);
                // The win celebration: its effect's clip ends with an event that ends the celebration.
                SetField(vfx.GetComponent(vfxType), "_winCelebrationPrefab", EngineHost.Prefab(() =>
                {
                    var celebration = new GameObject("WinCelebration");
                    celebration.AddComponent<AnimatorEvents>().Add("Win", "OnAnimationEnd", 1.5f);
                    Component animation = Add(celebration, "WinCelebrationPowerAnimation");
                    SetField(animation, "_powerAnimator", celebration.AddComponent<Animator>());
                    SetField(animation, "_pfxAnimTrigger", "Win");
                    EngineHost.FillPlaceholders(celebration);
                    return celebration;
                }));
            }

            var board = new GameObject("Board");
            board.AddComponent<SpriteRenderer>();

            GameObject door = Build("GameBoardDoor");
            door.AddComponent<Animator>();
            // The door's opening clip ends with an animation event telling the board the doors are open.
            door.AddComponent<AnimatorEvents>().Add("Popup", "SendDoorsOpenedEvent", 0.5f);
            Add(door, "GameBoardDoor");
            EngineHost.FillPlaceholders(door);

            GameObject hud = Build("BoardHUD");
            hud.AddComponent<Canvas>();
            hud.AddComponent<UnityEngine.UI.GraphicRaycaster>();
            Component boardHUD = Add(hud, "EvtaTix.Match.UI.BoardHUD");
            if (boardHUD != null)
            {
                // The power meter's backing art: charging and ready.
                SetField(boardHUD, "_powerBackingStates", new Sprite[2]);
                SetField(boardHUD, "_abilityButton", AbilityButton(hud));
            }
            EngineHost.FillPlaceholders(hud);
            if (boardHUD != null)
            {
                // The HUD's buttons sit off the board, as the game's HUD has them: the pause button in the top
                // bar's corner, the boosters and the power in the bottom bar. The pause button opens the pause menu.
                var pause = (UnityEngine.UI.Button)GetField(boardHUD, "_pauseBtn");
                pause.onClick.AddListener(() => boardHUD.GetType().GetMethod("OnPauseBtnClicked").Invoke(boardHUD, null));
                ((RectTransform)pause.transform).anchoredPosition = new Vector2(-440f, 860f);
                ((RectTransform)((Component)GetField(boardHUD, "_boosterSet")).transform).anchoredPosition = new Vector2(-140f, -820f);
                ((RectTransform)((Component)GetField(boardHUD, "_abilityButton")).transform).anchoredPosition = new Vector2(380f, -820f);
            }

            var manager = new GameObject("BoardManager");
            manager.SetActive(false);
            Component boardManager = Add(manager, "EvtaTix.Match.Core.BoardManager");
            if (boardManager != null)
            {
                SetField(boardManager, "_gameBoardDoor", door.GetComponent(EngineHost.FindType("GameBoardDoor")));
                SetField(boardManager, "_boardHUD", hud.GetComponent(EngineHost.FindType("EvtaTix.Match.UI.BoardHUD")));
                var mask = new GameObject("BoardMask");
                mask.transform.SetParent(manager.transform, false);
                SetField(boardManager, "_boardMask", mask);
                // The camera looks at the board's centre (it moves with the mask), a world unit to a
                // hundred pixels: a slot's screen point is the screen's centre plus 100 per row and column
                // from the board's centre.
                var camera = new GameObject("Main Camera");
                camera.tag = "MainCamera";
                camera.transform.SetParent(mask.transform, false);
                camera.transform.localPosition = new Vector3(0f, 0f, -10f);
                Camera view = camera.AddComponent<Camera>();
                view.orthographic = true;
                view.orthographicSize = Screen.height / 200f;
                var frame = new GameObject("BoardFrame");
                frame.transform.SetParent(manager.transform, false);
                SetField(boardManager, "_boardFrame", frame);
                // The backdrop behind the board glows while a power is on, its frame's line with it.
                Renderer frameRenderer = frame.AddComponent<SpriteRenderer>();
                var backdrop = new GameObject("BoardBackdrop", typeof(RectTransform));
                backdrop.transform.SetParent(manager.transform, false);
                Component boardBackdrop = Add(backdrop, "BoardBackdrop");
                if (boardBackdrop != null)
                {
                    boardBackdrop.GetType().GetField("FrameRenderer").SetValue(boardBackdrop, frameRenderer);
                }
            }
            EngineHost.FillPlaceholders(manager);
            manager.SetActive(true);
            Add(manager, "EvtaTix.Match.Core.BoardTouchInput");
            manager.AddComponent<BoardLog>();

        }

        /// <summary>
        /// The character's power button on the HUD ("BoardHUD/AbilityButton"): its icon, and its button
        /// wired to the press, as the HUD's prefab holds it.
        /// </summary>
        private static Component AbilityButton(GameObject hud)
        {
            var buttonObject = new GameObject("AbilityButton", typeof(RectTransform));
            buttonObject.SetActive(false);
            buttonObject.transform.SetParent(hud.transform, false);
            buttonObject.AddComponent<UnityEngine.UI.Image>();
            UnityEngine.UI.Button button = buttonObject.AddComponent<UnityEngine.UI.Button>();
            var icon = new GameObject("Icon", typeof(RectTransform));
            icon.transform.SetParent(buttonObject.transform, false);
            icon.AddComponent<UnityEngine.UI.Image>();
            Component ability = Add(buttonObject, "AbilityButton");
            if (ability != null)
            {
                SetField(ability, "_thisButton", button);
                SetField(ability, "_spriteHolder", icon);
                button.onClick.AddListener(() => ability.GetType().GetMethod("OnPressed").Invoke(ability, null));
            }
            EngineHost.FillPlaceholders(buttonObject);
            buttonObject.SetActive(true);
            return ability;
        }

        /// <summary>The top screen of the generic game mode, loaded beside the board by its HUD.</summary>
        public static void GenericModeTopScreen()
        {
            GameObject screen = Build("GenericModeTopScreen");
            var character = new GameObject("CharacterParent");
            character.transform.SetParent(screen.transform, false);
            screen.SetActive(false);
            Component mode = Add(screen, "GenericGameMode");
            if (mode != null)
            {
                SetField(mode, "_characterParentTransform", character.transform);
                // The fallback character's prefab: a runner with its animator.
                SetField(mode, "_fallbackCharacter", EngineHost.Prefab(() =>
                {
                    var fallback = new GameObject("FallbackCharacter");
                    fallback.AddComponent<Animator>();
                    Add(fallback, "SplitScreenCharacter");
                    EngineHost.FillPlaceholders(fallback);
                    return fallback;
                }));
            }
            EngineHost.FillPlaceholders(screen);
            screen.SetActive(true);
        }

        /// <summary>
        /// The level-testing scene's set-up: the level editor's mode, the level from the file at its first
        /// difficulty, and the AI on for the runs asked for.
        /// </summary>
        private static void StartLevelTest(string levelText)
        {
            Type editor = EngineHost.FindType("EvtaTix.LevelEditor.LevelEditorManager");
            Type levelManagerType = EngineHost.FindType("EvtaTix.Match.Core.LevelManager");
            Type testManagerType = EngineHost.FindType("LevelTestManager");
            if (editor == null || levelManagerType == null || testManagerType == null)
            {
                Debug.LogError("BoardScene: the level-testing classes are not in the build");
                return;
            }

            // The editor's scene holds the random number manager, started before its play loads the board,
            // the screen fader, and the game canvas that the board's HUD and popups join.
            Build("RandomNumberManager", "RandomNumberManager");
            Build("ScreenFader", "ScreenFader");
            GameObject canvas = Build("GameCanvas");
            canvas.AddComponent<Canvas>();
            canvas.AddComponent<UnityEngine.UI.GraphicRaycaster>();
            Add(canvas, "GameCanvas");
            EngineHost.FillPlaceholders(canvas);
            var editorObject = new GameObject("LevelEditorManager", typeof(RectTransform));
            editorObject.SetActive(false);
            editorObject.AddComponent(editor);
            EngineHost.FillPlaceholders(editorObject);
            editorObject.SetActive(true);

            object levelManager = Instance(levelManagerType);
            levelManagerType.GetMethod("ParseLevelFromInput").Invoke(levelManager, new object[] { levelText });
            levelManagerType.GetMethod("SwitchDifficultyTo").Invoke(levelManager, new object[] { 1 });

            object testManager = Instance(testManagerType);
            testManagerType.GetProperty("ShouldUseAI").SetValue(testManager, LevelTestRuns > 0);
            testManagerType.GetProperty("TotalRuns").SetValue(testManager, LevelTestRuns);
        }

        /// <summary>
        /// The board's pieces as prefabs of the pooling manager, named as the board asks for them: the gems
        /// by colour, the bonus pieces, the combo piece, the boosters, the slots and the spawner.
        /// </summary>
        private static void AddBoardPrefabsToPool()
        {
            Type poolingType = EngineHost.FindType("PoolingManager");
            Type pooledType = EngineHost.FindType("PooledObject");
            if (poolingType == null || pooledType == null)
            {
                return;
            }

            // The pool outlives the board scene, whose prefabs go with it: each board scene gives it its own.
            object pool = Instance(poolingType);
            var list = (IList)Activator.CreateInstance(poolingType.GetField("GameObjectList").FieldType);
            poolingType.GetField("GameObjectList").SetValue(pool, list);
            poolingType.GetField("ParticleList").SetValue(pool, Activator.CreateInstance(poolingType.GetField("ParticleList").FieldType));

            foreach (string color in GemColors)
            {
                AddPrefab(list, pooledType, color + "Gem", "EvtaTix.Match.Core.Gem", color.ToUpperInvariant() + "_PIECE", null);
            }
            foreach (string bonus in BonusTypes)
            {
                // The rainbow pieces' ids are BoardPieceUtilities.GetRainbowPieceID's.
                string id = bonus == "MatchFive" ? "MATCH_FIVE_PIECE" : bonus == "MatchSix" ? "MATCH_SIX_PIECE" : bonus.ToUpperInvariant() + "_PIECE";
                AddPrefab(list, pooledType, bonus, "EvtaTix.Match.Core.BonusPiece", id, null);
            }
            AddPrefab(list, pooledType, "BonusComboPiece", "EvtaTix.Match.Core.BonusComboPiece", "BONUS_COMBO_PIECE", null);
            foreach (string booster in BoosterNames)
            {
                AddPrefab(list, pooledType, booster, "EvtaTix.Match.Core.BoosterObject", booster, booster);
            }
            foreach (string slot in new[] { "EmptySlotB", "EmptySlotW", "InvisibleSlot" })
            {
                AddPrefab(list, pooledType, slot, "EvtaTix.Match.Core.Slot", slot, null);
            }
            AddPrefab(list, pooledType, "Spawner", "EvtaTix.Match.Core.Spawner", null, null);

            Type particleType = EngineHost.FindType("PooledParticle");
            var particles = (IList)poolingType.GetField("ParticleList").GetValue(pool);
            foreach (string effect in BoardEffects)
            {
                string[] parts = effect.Split(':');
                foreach (string color in parts[0].Contains("$COLOR$") ? GemColors : new[] { "" })
                {
                    AddEffect(parts.Length > 1 ? list : particles, parts.Length > 1 ? pooledType : particleType,
                        parts[0].Replace("$COLOR$", color), parts.Length > 1 ? parts[1] : null);
                }
            }
        }

        /// <summary>
        /// The board's pooled effects by name (a colour's effects for each colour), and after a colon the
        /// behaviour of those that carry one (the pool's objects; the others are its particles): trails,
        /// the collect swoosh, the feedback animator, the score text, the booster effects and the bolt.
        /// </summary>
        private static readonly string[] BoardEffects =
        {
            "PieceHighlight", "PieceHighlightFTUE", "PieceInteractionGlow", "FailSpark", "PieceActivated",
            "PieceBreaking_$COLOR$", "PieceBreakingEffectSpecial_$COLOR$", "PieceCollect_$COLOR$",
            "PieceCollectTrail_$COLOR$", "PieceTransformationFlash", "SlotActivated", "BonusBurst", "BonusCreator",
            "BonusPieceBlastBurst_$COLOR$", "Tier1BonusPieceCreation", "Tier2BonusPieceCreation", "DualColorBurst",
            "AOE3ExplosionBlue", "AOE3ExplosionGreen", "AOE3ExplosionOrange", "AOE3ExplosionPurple", "AOE3ExplosionRed",
            "AOE3ExplosionYellow", "Match5BeamHitBurst", "Match5End", "Match5IdolFX_$COLOR$", "Match5x2End",
            "Match5x2Intro", "Match5x2SlotCover", "Match5x6Intro", "Match6BeamHitBurst", "Match6PieceActivation",
            "Match6x2Intro", "M5PieceActivationEffect_$COLOR$", "M55PieceActivationEffect_$COLOR$",
            "M6PieceHitActivationEffect", "ShuffleWindStorm", "GravityNotification", "ColorChangingGlow_$COLOR$",
            "FreeSwapBoosterSwapTrails_$COLOR$", "SwapperGlowEffect_$COLOR$", "GoalsBurst_$COLOR$",
            "CollectSwoosh:CollectSwoosh", "BoardAnimator:GameBoardAnimator", "PieceScoring_$COLOR$:FloatingScore",
            "BonusPieceTrailPrefab:BonusPieceTrail", "M5IdolTrail_$COLOR$:PassivePowerupTrail",
            "PostLevelWinCountdownTrail:PassivePowerupTrail", "LightningBolt:Bolt",
            "SingleBreakerBooster:BoosterEffect", "RowBreakerBooster:BoosterEffect", "ColumnBreakerBooster:BoosterEffect",
            "PlusBreakerBooster:BoosterEffect", "FreeSwap:BoosterEffect", "ColorBreaker:BoosterEffect",
            "StarBreaker:BoosterEffect", "XBreaker:BoosterEffect", "ExplosionBreaker:BoosterEffect",
            "DoubleRow:BoosterEffect", "DoubleColumn:BoosterEffect",
        };

        /// <summary>
        /// An effect's inactive template: blank art, a pooled particle that goes back to the pool as soon
        /// as it plays, or a pooled object with its behaviour, which returns it itself.
        /// </summary>
        private static void AddEffect(IList list, Type pooledType, string name, string componentType)
        {
            // An effect whose behaviour needs its prefab's settings ships as one (Content/Board/Effects).
            GameObject template = Resources.Load<GameObject>("Content/Board/Effects/" + name);
            if (template == null)
            {
                template = new GameObject(name);
                template.SetActive(false);
                template.AddComponent<SpriteRenderer>();
                if (componentType != null)
                {
                    if (componentType == "BoosterEffect")
                    {
                        // A booster's clip: its trigger plays it, its events call the effect's hit and end
                        // (the effect's behaviour goes last: the pool hands it on as the object's component).
                        template.AddComponent<Animator>();
                        template.AddComponent<AnimatorEvents>().Add("Play", "OnAnimationEvent", 0.25f).Add("Play", "OnAnimationEnd", 0.5f);
                    }
                    Component behaviour = Add(template, componentType);
                    if (componentType == "BoosterEffect")
                    {
                        SetField(behaviour, "_animator", template.GetComponent<Animator>());
                        SetField(behaviour, "_animationTriggerName", "Play");
                    }
                    EngineHost.FillPlaceholders(template);
                }
            }
            object pooled = Activator.CreateInstance(pooledType);
            pooledType.GetProperty("ThisGameObject").SetValue(pooled, template);
            pooledType.GetProperty("AutoCleanup")?.SetValue(pooled, true);
            list.Add(pooled);
        }

        /// <summary>
        /// An inactive template (a prefab is not in the scene), holding its piece component last, as the pool
        /// takes the last behaviour of an object as its component.
        /// </summary>
        private static void AddPrefab(IList list, Type pooledType, string name, string componentType, string contentId, string boosterType)
        {
            var template = new GameObject(name);
            template.SetActive(false);
            template.layer = LayerMask.NameToLayer("Board");
            template.AddComponent<SpriteRenderer>();
            // The pieces are hit by the board's touches; a slot is hit-tested by its sprite's bounds.
            if (!componentType.EndsWith(".Slot") && !componentType.EndsWith(".Spawner"))
            {
                template.AddComponent<BoxCollider2D>();
            }
            // The pieces' clips play through their legacy Animation.
            template.AddComponent<Animation>();
            Component component = Add(template, componentType);
            if (component == null)
            {
                UnityEngine.Object.Destroy(template);
                return;
            }
            if (contentId != null)
            {
                SetField(component, "_contentID", contentId);
            }
            if (boosterType != null)
            {
                FieldInfo type = component.GetType().GetField("_type", BindingFlags.Instance | BindingFlags.NonPublic);
                type.SetValue(component, Enum.Parse(type.FieldType, boosterType));
            }
            object pooled = Activator.CreateInstance(pooledType);
            pooledType.GetProperty("ThisGameObject").SetValue(pooled, template);
            list.Add(pooled);
        }

        private static object Instance(Type singleton)
        {
            for (Type t = singleton; t != null; t = t.BaseType)
            {
                PropertyInfo instance = t.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
                if (instance != null)
                {
                    return instance.GetValue(null);
                }
            }
            return null;
        }

        private static object GetField(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return field.GetValue(target);
                }
            }
            return null;
        }

        private static void SetField(object target, string name, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    field.SetValue(target, value);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Stand-in for the animation events of an object's clips: when the named trigger is set on its
    /// Animator, the named method of its behaviours is called once the clip's length has passed.
    /// </summary>
    public class AnimatorEvents : MonoBehaviour
    {
        // Serialized as a clip's events are, so that an instantiated copy (a pooled effect) keeps them.
        [SerializeField] private System.Collections.Generic.List<string> _triggers = new System.Collections.Generic.List<string>();
        [SerializeField] private System.Collections.Generic.List<string> _methods = new System.Collections.Generic.List<string>();
        [SerializeField] private System.Collections.Generic.List<float> _delays = new System.Collections.Generic.List<float>();

        public AnimatorEvents Add(string trigger, string method, float clipLength)
        {
            _triggers.Add(trigger);
            _methods.Add(method);
            _delays.Add(clipLength);
            return this;
        }

        private void Update()
        {
            Animator animator = GetComponent<Animator>();
            if (animator == null)
            {
                return;
            }
            var fired = new System.Collections.Generic.List<string>();
            for (int i = 0; i < _triggers.Count; i++)
            {
                if (fired.Contains(_triggers[i]) || animator.GetBool(_triggers[i]))
                {
                    animator.ResetTrigger(_triggers[i]);
                    fired.Add(_triggers[i]);
                    StartCoroutine(Fire(_methods[i], _delays[i]));
                }
            }
        }

        private IEnumerator Fire(string method, float delay)
        {
            yield return new WaitForSeconds(delay);
            SendMessage(method, SendMessageOptions.DontRequireReceiver);
        }
    }
}
