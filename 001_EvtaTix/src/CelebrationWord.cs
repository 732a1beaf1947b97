/*
 * Shows one celebratory word as a stack of TextMeshPro layers (main text, outlines and glow) that
 * share the same text, size, spacing, vertex edits and master alpha. The caller runs Init, SetText
 * and SetVerts, then SetAnimation and PlayAnimation. SetVerts bends the glyphs of every layer
 * along a curve and, in play mode, leaves one pooled LetterAnimator at each visible glyph of the
 * main text. Playback either triggers this object's own Animator or, in split mode, fires the same
 * trigger on each letter animator after its delay, while Update copies the letters' transforms
 * back onto the glyph vertices of every layer. When the state length (or 3 seconds) has passed,
 * DeInit destroys the letter animators, parks the word and tells the GameBoardAnimator that the
 * text is finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TMPro;

public class CelebrationWord : MonoBehaviour {

    public Transform CachedTransform
    {
        get { return _thisTransform;  }
    }

    public bool InUse
    {
        get { return _inUse; }
        set { _inUse = value;  }
    }

    public Animator TheAnim
    {
        get { return _thisAnim; }
    }

    public bool IsAnimating
    {
        get { return _isAnimating;  }
    }

    public TextMeshPro ThisText;
    public TextMeshPro ThisOutline;
    public TextMeshPro ThisOutline_Back;
    public TextMeshPro ThisOutline_Front;
    public TextMeshPro ThisGlow;

    public Transform OffsetTransform;

    /// <summary>
    /// Update compares this field with _masterAlpha every frame, so a direct write here reaches the
    /// materials on the next frame; MasterAlphaControl applies a value at once.
    /// </summary>
    public float MasterAlpha = 1f;
    public float MasterAlphaControl
    {
        get{ return _masterAlpha; }
        // Writes both fields so the next Update finds them equal and does not push the same value
        // a second time.
        set { _masterAlpha = value; MasterAlpha = value; UpdateAlphas();  }
    }
    public string PlayingAnimationName;

    bool _inUse;
    float _masterAlpha = 1f;

    Transform _thisTransform;
    Animator _thisAnim;
    string _currentTrigger;
    List<LetterAnimator> _letterAnimators;

    bool _isAnimating;
    bool _isAnimatingLetters;
    List<float> _currentDelays;
    bool _currentWordSplitAnimation;
    string _currentWord;
    float _currentAnimationTime;

    /// <summary>
    /// Parking spots set once in Init: x = 25 in play mode and the origin in edit mode, with the
    /// top and bottom spots 2 units above and below for two-word layouts.
    /// </summary>
    Vector3 _holdingPos;
    Vector3 _holdingPosTop;
    Vector3 _holdingPosBottom;

    /// <summary>
    /// The components and holding positions are looked up only on the first call; later calls only
    /// clear the playback flags and Special, and mark the word in use.
    /// </summary>
    public void Init()
    {
        if (_thisTransform == null)
        {
            _thisTransform = GetComponent<Transform>();
            if (Application.isPlaying)
            {
                _holdingPos = new Vector3(25f, 0f, 0f);
                _holdingPosTop = new Vector3(25f, 2f, 0f);
                _holdingPosBottom = new Vector3(25f, -2f, 0f);
            }
            else
            {
                _holdingPos = Vector3.zero;
                _holdingPosTop = new Vector3(0f, 2f, 0f);
                _holdingPosBottom = new Vector3(0f, -2f, 0f);
            }
            _thisTransform.localPosition = _holdingPos;
        }

        if (_thisAnim == null)
        {
            _thisAnim = GetComponent<Animator>();
        }

        if (_letterAnimators == null)
        {
            _letterAnimators = new List<LetterAnimator>();
        }

        _isAnimating = false;
        _isAnimatingLetters = false;
        // Cleared here so a reused word starts in whole-word mode; PlaySeperated sets it to true.
        _thisAnim.SetBool("Special", false);
        _inUse = true;
    }

    /// <summary>
    /// Parks the word at x = 25 even in edit mode, unlike Init. The pool is walked backward because
    /// erase removes entries, and every letter animator object is destroyed, not just freed.
    /// </summary>
    public void DeInit(GameBoardAnimator gbAnim = null)
    {
        _thisTransform.localPosition = new Vector3(25f, 0f, 0f);
        for (int i = _letterAnimators.Count - 1; i >= 0; i--)
        {
            ReturnToPool(_letterAnimators[i], true);
        }

        _inUse = false;
        _isAnimating = false;
        _isAnimatingLetters = false;
        _thisAnim.SetBool("Special", false);
        if (gbAnim != null)
        {
            gbAnim.FinishText();
        }
    }

    /// <summary>
    /// trigger is an index into the Animator's parameter list, and only the parameter's name is
    /// kept. An index out of range leaves the previous trigger, and if none was ever set,
    /// PlayAnimation does nothing. delays are per-letter seconds used only in split mode;
    /// animateWord true triggers this Animator, and false plays the letters one by one.
    /// </summary>
    public void SetAnimation(int trigger, List<float> delays, bool animateWord)
    {
        if (_thisAnim.parameterCount > trigger)
        {
            _currentTrigger = _thisAnim.GetParameter(trigger).name;
        }
        _currentDelays = delays;
        _currentWordSplitAnimation = animateWord;
    }

    public void PlayAnimation(GameBoardAnimator gbAnim = null)
    {
        if (!string.IsNullOrEmpty(_currentTrigger))
        {
            StartCoroutine(AnimationPlayback(gbAnim));
        }
    }

    /// <summary>
    /// Waits while the base layer is in a state named Idle, then waits for the length of the new
    /// state, falling back to 3 seconds when that length is 0, and finally calls DeInit. In split
    /// mode no trigger is set on this Animator, so leaving Idle depends on how its controller
    /// reacts to the Special bool.
    /// </summary>
    IEnumerator AnimationPlayback(GameBoardAnimator gbAnim = null)
    {
        _isAnimating = true;
        //Set the text come in animation to trigger
        if (_currentWordSplitAnimation == true)
        {
            _thisAnim.SetTrigger(_currentTrigger);
        }
        else if(_currentWordSplitAnimation == false)
        {
            StartCoroutine(PlaySeperated());
        }
        //Wait for animation to finish
        _currentAnimationTime = 3;
        while (_thisAnim.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            yield return null;
        }
        if (_thisAnim.GetCurrentAnimatorStateInfo(0).length > 0f)
        {
            _currentAnimationTime = _thisAnim.GetCurrentAnimatorStateInfo(0).length;
        }
        yield return new WaitForSeconds(_currentAnimationTime);
        DeInit(gbAnim);
    }

    /// <summary>
    /// Each wait starts after the previous letter has fired, so delays of 0.1, 0.1 and 0.2 fire the
    /// letters at 0.1, 0.2 and 0.4 seconds. Missing entries count as 0. _isAnimatingLetters stays
    /// true after the loop, so Update keeps syncing until DeInit.
    /// </summary>
    IEnumerator PlaySeperated()
    {
        _isAnimatingLetters = true;
        _thisAnim.SetBool("Special", true);
        for (int i = 0; i < _letterAnimators.Count; i++)
        {
            float delay = 0f;
            if (_currentDelays != null && _currentDelays.Count > i)
            {
                delay = _currentDelays[i];
            }
            yield return new WaitForSeconds(delay);
            _letterAnimators[i].TheAnimator.SetTrigger(_currentTrigger);
        }
    }

    void Update()
    {
        //Do animations of the letters if they need to apply
        if (_isAnimatingLetters && _letterAnimators != null && _letterAnimators.Count > 0)
        {
            // Puts the word at the world origin every frame before the letters' world positions
            // are read and applied as vertex offsets.
            _thisTransform.position = Vector3.zero;
            List<Vector3> positions = new List<Vector3>();
            List<Vector3> rotations = new List<Vector3>();
            List<Vector3> scales = new List<Vector3>();
            // The lists are filled in pool order, which AnimateVerticies pairs with visible glyphs
            // in their order.
            for (int i=0; i<_letterAnimators.Count; i++)
            {
                Transform thisTrans = _letterAnimators[i].transform;
                positions.Add(thisTrans.position);
                rotations.Add(thisTrans.eulerAngles);
                scales.Add(thisTrans.localScale);
            }
            AnimateVerts(positions, rotations, scales);
        }
        
        // Picks up direct writes to MasterAlpha.
        if (_masterAlpha != MasterAlpha)
        {
            _masterAlpha = MasterAlpha;
            UpdateAlphas();
        }
    }

    /// <summary>
    /// A fontSize of 0 means the default of 22. With useExtra, only the main text gets the
    /// per-letter material markup from SetupWord; the other layers get the plain word.
    /// </summary>
    public void SetText(string word, float fontSize, float fontKern, bool isTwoWords, bool isSecond, Vector2 offset, bool useExtra = false)
    {
        _currentWord = word;
        float useSize = fontSize;
        OffsetTransform.localPosition = new Vector3(offset.x, offset.y, 0f);
        if (useSize == 0f)
            useSize = 22f;

        if (useExtra)
        {
            ThisText.text = SetupWord(_currentWord);
            ThisText.fontSize = useSize;
            ThisText.characterSpacing = fontKern;
        }
        else
        {
            ThisText.text = _currentWord;
            ThisText.fontSize = useSize;
            ThisText.characterSpacing = fontKern;
        }

        if (ThisOutline != null)
        {
            ThisOutline.text = _currentWord;
            ThisOutline.fontSize = useSize;
            ThisOutline.characterSpacing = fontKern;
        }

        if (ThisOutline_Back != null)
        {
            ThisOutline_Back.text = _currentWord;
            ThisOutline_Back.fontSize = useSize;
            ThisOutline_Back.characterSpacing = fontKern;
        }

        if (ThisOutline_Front != null)
        {
            ThisOutline_Front.text = _currentWord;
            ThisOutline_Front.fontSize = useSize;
            ThisOutline_Front.characterSpacing = fontKern;
        }

        if (ThisGlow != null)
        {
            ThisGlow.text = _currentWord;
            ThisGlow.fontSize = useSize;
            ThisGlow.characterSpacing = fontKern;
        }

        // The two-word top and bottom spots are used only in edit mode; in play mode the word
        // always parks at _holdingPos.
        if (isTwoWords && !Application.isPlaying)
        {
            if (isSecond == false)
            {
                _thisTransform.localPosition = _holdingPosBottom;
            }
            else if (isSecond == true)
            {
                _thisTransform.localPosition = _holdingPosTop;
            }
        }
        else
        {
            _thisTransform.localPosition = _holdingPos;
        }

        // Letter animators are only marked free here and stay in the list, so the next SetVerts
        // reuses them through GetAnimatorFromPool.
        for (int i = 0; i < _letterAnimators.Count; i++)
        {
            ReturnToPool(_letterAnimators[i]);
        }
    }

    /// <summary>
    /// Applies the same edits to each layer that is set. It should follow SetText, because
    /// SetVerticies rebuilds each mesh from the current text before it edits the vertices.
    /// </summary>
    public void SetVerts(List<Vector3> spacingAmount, List<Vector3[]> distortions, AnimationCurve curve, float curveAmount, List<Vector3> animations)
    {
        if (ThisText != null)
        {
            SetVerticies(ThisText, spacingAmount, distortions, curve, curveAmount, animations);
        }
        if (ThisOutline != null)
        {
            SetVerticies(ThisOutline, spacingAmount, distortions, curve, curveAmount, animations);
        }
        if (ThisOutline_Back != null)
        {
            SetVerticies(ThisOutline_Back, spacingAmount, distortions, curve, curveAmount, animations);
        }
        if (ThisOutline_Front != null)
        {
            SetVerticies(ThisOutline_Front, spacingAmount, distortions, curve, curveAmount, animations);
        }
        if (ThisGlow != null)
        {
            SetVerticies(ThisGlow, spacingAmount, distortions, curve, curveAmount, animations);
        }
    }

    /// <summary>
    /// Same fan-out as SetVerts, but for the per-frame letter transforms.
    /// </summary>
    void AnimateVerts(List<Vector3> positions, List<Vector3> rotations, List<Vector3> scales)
    {
        if (ThisText != null)
        {
            AnimateVerticies(ThisText, positions, rotations, scales);
        }
        if (ThisOutline != null)
        {
            AnimateVerticies(ThisOutline, positions, rotations, scales);
        }
        if (ThisOutline_Back != null)
        {
            AnimateVerticies(ThisOutline_Back, positions, rotations, scales);
        }
        if (ThisOutline_Front != null)
        {
            AnimateVerticies(ThisOutline_Front, positions, rotations, scales);
        }
        if (ThisGlow != null)
        {
            AnimateVerticies(ThisGlow, positions, rotations, scales);
        }
    }

    /// <summary>
    /// Edits the verticies of passed in text
    /// </summary>
    /// <param name="theText">The text.</param>
    /// <param name="spacingAmount">The spacing amount.</param>
    /// <param name="distortions">The distortions.</param>
    /// <param name="curve">The curve.</param>
    /// <param name="curveAmount">The curve amount.</param>
    /// <param name="animations">The animations.</param>
    void SetVerticies(TextMeshPro theText, List<Vector3> spacingAmount, List<Vector3[]> distortions, AnimationCurve curve, float curveAmount, List<Vector3> animations)
    {
        //Update text mane so mesh is created
        theText.ForceMeshUpdate();
        // ForceMeshUpdate has just refreshed textInfo; the edits below write into its meshInfo
        // vertex arrays in place, and UpdateVertexData then pushes them to the mesh.
        TMP_TextInfo theInfo = theText.textInfo;

        //create local animation curve
        AnimationCurve useCurve = new AnimationCurve();
        // A copy is made so that setting the wrap modes does not change the caller's curve.
        useCurve.keys = curve.keys;
        useCurve.preWrapMode = WrapMode.Once;
        useCurve.postWrapMode = WrapMode.Once;

        Matrix4x4 matrix;
        // The text bounds map each glyph center onto 0 at the left edge and 1 at the right edge
        // for the curve lookup.
        float minX = theText.bounds.min.x;
        float maxX = theText.bounds.max.x;

        //create mesh info for passed in text
        Vector3[][] vertices = new Vector3[theInfo.meshInfo.Length][];

        //Go down the list of all characters in the text
        for (int i = 0; i < theInfo.characterCount; i++)
        {
            if (!theInfo.characterInfo[i].isVisible)
            {
                continue;
            }

            //get character index and material index
            int vertIndex = theText.textInfo.characterInfo[i].vertexIndex;
            int meshIndex = theText.textInfo.characterInfo[i].materialReferenceIndex;
            vertices[meshIndex] = theText.textInfo.meshInfo[meshIndex].vertices;

            //get center
            float center = (vertices[meshIndex][vertIndex].x + vertices[meshIndex][vertIndex + 2].x) / 2f;
            if (float.IsNaN(center))
            {
                center = 0f;
            }
            // The pivot is the glyph center on its baseline, so the rotation below tilts each
            // letter about its foot.
            Vector3 offset = new Vector2(center, theInfo.characterInfo[i].baseLine);

            //translate to center
            vertices[meshIndex][vertIndex] += -offset;
            vertices[meshIndex][vertIndex + 1] += -offset;
            vertices[meshIndex][vertIndex + 2] += -offset;
            vertices[meshIndex][vertIndex + 3] += -offset;

            //get alpha percent for use on value
            float alpha = (offset.x - minX) / (maxX - minX);
            if (float.IsNaN(alpha))
            {
                alpha = 0f;
            }
            // The curve is sampled again a tiny step (0.0001 of the width) to the right; the
            // vector between the two sampled points gives the local slope.
            float alphaDist = alpha + 0.0001f;

            // Get current and next characters height based on the AnimationCurve
            float yOffset = useCurve.Evaluate(alpha) * curveAmount;
            float yOffsetDist = useCurve.Evaluate(alphaDist) * curveAmount;

            // Get the angle of the line of current and next character positions
            Vector3 horizontal = new Vector3(1, 0, 0);
            Vector3 normal = new Vector3(alphaDist * (maxX - minX) + minX, yOffsetDist) - new Vector3(offset.x, yOffset);
            // 57.29578 converts radians to degrees. Acos gives an unsigned angle from 0 to 180,
            // and the sign of cross.z picks the direction: a rising slope keeps that angle, while
            // a falling or flat one becomes 360 minus it. With a flat curve and width 20, normal
            // is (0.002, 0), the acos is 0, cross.z is 0, and the angle is 360, which means no
            // turn.
            float dot = Mathf.Acos(Vector3.Dot(horizontal, normal.normalized)) * 57.29578f;
            Vector3 cross = Vector3.Cross(horizontal, normal);
            float angle = cross.z > 0 ? dot : 360 - dot;

            //create rotation
            matrix = Matrix4x4.TRS(new Vector3(0, yOffset, 0), Quaternion.Euler(0, 0, angle), Vector3.one);
            //apply rotation
            vertices[meshIndex][vertIndex] = matrix.MultiplyPoint3x4(vertices[meshIndex][vertIndex]);
            vertices[meshIndex][vertIndex + 1] = matrix.MultiplyPoint3x4(vertices[meshIndex][vertIndex + 1]);
            vertices[meshIndex][vertIndex + 2] = matrix.MultiplyPoint3x4(vertices[meshIndex][vertIndex + 2]);
            vertices[meshIndex][vertIndex + 3] = matrix.MultiplyPoint3x4(vertices[meshIndex][vertIndex + 3]);

            //apply center offset
            vertices[meshIndex][vertIndex] += offset;
            vertices[meshIndex][vertIndex + 1] += offset;
            vertices[meshIndex][vertIndex + 2] += offset;
            vertices[meshIndex][vertIndex + 3] += offset;

            //add on any extra if passed
            //apply distortions if passed in
            //move for fade in animation if passed in
            if (spacingAmount.Count > i)
            {
                vertices[meshIndex][vertIndex] += spacingAmount[i];
                vertices[meshIndex][vertIndex + 1] += spacingAmount[i];
                vertices[meshIndex][vertIndex + 2] += spacingAmount[i];
                vertices[meshIndex][vertIndex + 3] += spacingAmount[i];
            }
            if (distortions.Count > i)
            {
                vertices[meshIndex][vertIndex] += distortions[i][0];
                vertices[meshIndex][vertIndex + 1] += distortions[i][1];
                vertices[meshIndex][vertIndex + 2] += distortions[i][2];
                vertices[meshIndex][vertIndex + 3] += distortions[i][3];
            }
            if (animations.Count > i)
            {
                vertices[meshIndex][vertIndex] += animations[i];
                vertices[meshIndex][vertIndex + 1] += animations[i];
                vertices[meshIndex][vertIndex + 2] += animations[i];
                vertices[meshIndex][vertIndex + 3] += animations[i];
            }

            //we only go through this if we are at the main text
            if (theText == ThisText && Application.isPlaying)
            {
                //get an animator and place it at the character's center
                LetterAnimator newAnim = GetAnimatorFromPool(theInfo.characterInfo[i].character.ToString());
                float centerX = (vertices[meshIndex][vertIndex].x + vertices[meshIndex][vertIndex + 2].x) / 2;
                float centerY = (vertices[meshIndex][vertIndex].y + vertices[meshIndex][vertIndex + 2].y) / 2;
                if (float.IsNaN(centerX))
                {
                    centerX = 0f;
                }
                if (float.IsNaN(centerY))
                {
                    centerY = 0f;
                }
                newAnim.transform.position = new Vector3(centerX, centerY, 0);
            }
        }
        //tell the text to update for our verts
        theText.UpdateVertexData();
    }

    /// <summary>
    /// Animates the passed in text
    /// </summary>
    /// <param name="theText">The text.</param>
    /// <param name="positions">The positions.</param>
    /// <param name="rotations">The rotations.</param>
    /// <param name="scales">The scales.</param>
    void AnimateVerticies(TextMeshPro theText, List<Vector3> positions, List<Vector3> rotations, List<Vector3> scales)
    {
        theText.ForceMeshUpdate();
        TMP_TextInfo theInfo = theText.textInfo;
        Vector3[][] vertices = new Vector3[theInfo.meshInfo.Length][];
        int letterIndex = 0;
        for (int i = 0; i < theInfo.characterCount; i++)
        {
            if (!theInfo.characterInfo[i].isVisible)
            {
                continue;
            }
            int vertIndex = theInfo.characterInfo[i].vertexIndex;
            int meshIndex = theInfo.characterInfo[i].materialReferenceIndex;
            vertices[meshIndex] = theInfo.meshInfo[meshIndex].vertices;
            int n = letterIndex++;

            Vector3 glyphCenter = (vertices[meshIndex][vertIndex] + vertices[meshIndex][vertIndex + 2]) / 2f;
            vertices[meshIndex][vertIndex] -= glyphCenter;
            vertices[meshIndex][vertIndex + 1] -= glyphCenter;
            vertices[meshIndex][vertIndex + 2] -= glyphCenter;
            vertices[meshIndex][vertIndex + 3] -= glyphCenter;

            if (rotations.Count > n)
            {
                Quaternion rot = new Quaternion();
                rot.eulerAngles = rotations[n];
                vertices[meshIndex][vertIndex] = rot * vertices[meshIndex][vertIndex];
                vertices[meshIndex][vertIndex + 1] = rot * vertices[meshIndex][vertIndex + 1];
                vertices[meshIndex][vertIndex + 2] = rot * vertices[meshIndex][vertIndex + 2];
                vertices[meshIndex][vertIndex + 3] = rot * vertices[meshIndex][vertIndex + 3];
            }

            if (scales.Count > n)
            {
                vertices[meshIndex][vertIndex].x *= scales[n].x;
                vertices[meshIndex][vertIndex].y *= scales[n].y;
                vertices[meshIndex][vertIndex].z *= scales[n].z;
                vertices[meshIndex][vertIndex + 1].x *= scales[n].x;
                vertices[meshIndex][vertIndex + 1].y *= scales[n].y;
                vertices[meshIndex][vertIndex + 1].z *= scales[n].z;
                vertices[meshIndex][vertIndex + 2].x *= scales[n].x;
                vertices[meshIndex][vertIndex + 2].y *= scales[n].y;
                vertices[meshIndex][vertIndex + 2].z *= scales[n].z;
                vertices[meshIndex][vertIndex + 3].x *= scales[n].x;
                vertices[meshIndex][vertIndex + 3].y *= scales[n].y;
                vertices[meshIndex][vertIndex + 3].z *= scales[n].z;
            }

            vertices[meshIndex][vertIndex] += glyphCenter;
            vertices[meshIndex][vertIndex + 1] += glyphCenter;
            vertices[meshIndex][vertIndex + 2] += glyphCenter;
            vertices[meshIndex][vertIndex + 3] += glyphCenter;

            if (positions.Count > n)
            {
                Debug.Log(positions[n].x);
                vertices[meshIndex][vertIndex] += positions[n];
                vertices[meshIndex][vertIndex + 1] += positions[n];
                vertices[meshIndex][vertIndex + 2] += positions[n];
                vertices[meshIndex][vertIndex + 3] += positions[n];
            }
        }
        theText.UpdateVertexData();
    }

    /// <summary>
    /// Takes the first free entry, gives it this word's controller again through Init and renames
    /// it; if none is free, a new one is appended.
    /// </summary>
    LetterAnimator GetAnimatorFromPool(string letter)
    {
        LetterAnimator tempAnim = null;
        bool found = false;
        for (int i=0; i<_letterAnimators.Count; i++)
        {
            if (_letterAnimators[i].InUse == false)
            {
                tempAnim = _letterAnimators[i];
                tempAnim.Init(_thisAnim.runtimeAnimatorController);
                tempAnim.gameObject.name = "Animator_" + letter;
                found = true;
                break;
            }
        }
        if (!found)
        {
            tempAnim = AddAnimatorToPool(letter);
        }
        return tempAnim;
    }

    LetterAnimator AddAnimatorToPool(string letter)
    {
        // The new object is made a sibling of the word rather than its child, under the same
        // parent.
        GameObject newAnimObj = new GameObject("Animator_" + letter);
        newAnimObj.transform.SetParent(_thisTransform.parent);
        LetterAnimator newAnimator = newAnimObj.AddComponent<LetterAnimator>();
        newAnimator.Init(_thisAnim.runtimeAnimatorController);
        _letterAnimators.Add(newAnimator);
        return newAnimator;
    }

    /// <summary>
    /// Without erase, the animator is only marked free and stays in the list. With erase, it is
    /// removed and destroyed, using DestroyImmediate in edit mode because Destroy cannot be used
    /// outside play mode. A caller that erases while looping must walk the list backward.
    /// </summary>
    void ReturnToPool(LetterAnimator anim, bool erase = false)
    {
        anim.DeInit();
        if (erase)
        {
            _letterAnimators.Remove(anim);
            if (Application.isPlaying)
            {
                Destroy(anim.gameObject);
            }
            else
            {
                DestroyImmediate(anim.gameObject);
            }
        }
    }

    /// <summary>
    /// Sets _MasterAlpha on each layer's fontMaterial. For the main text it also sets the
    /// sharedMaterial of each submesh, which TMP creates when the text uses extra materials such as
    /// those from SetupWord; a change to a sharedMaterial reaches every object that uses it.
    /// </summary>
    void UpdateAlphas()
    {
        if (ThisText != null)
        {
            ThisText.fontMaterial.SetFloat("_MasterAlpha", _masterAlpha);
            if (ThisText.SubMeshes != null && ThisText.SubMeshes.Length > 0)
            {
                for (int i = 0; i < ThisText.SubMeshes.Length; i++)
                {
                    if (ThisText.SubMeshes[i] != null)
                    {
                        ThisText.SubMeshes[i].sharedMaterial.SetFloat("_MasterAlpha", _masterAlpha);
                    }
                }
            }
        }
        if (ThisOutline != null)
        {
            ThisOutline.fontMaterial.SetFloat("_MasterAlpha", _masterAlpha);
        }
        if (ThisOutline_Back != null)
        {
            ThisOutline_Back.fontMaterial.SetFloat("_MasterAlpha", _masterAlpha);
        }
        if (ThisOutline_Front != null)
        {
            ThisOutline_Front.fontMaterial.SetFloat("_MasterAlpha", _masterAlpha);
        }
        if (ThisGlow != null)
        {
            ThisGlow.fontMaterial.SetFloat("_MasterAlpha", _masterAlpha);
        }
    }

    /// <summary>
    /// Wraps each non-whitespace character in a font tag with its own material; whitespace is
    /// copied without a tag, and null or empty input gives an empty string. Example: "Hi!" gives
    /// the materials Mat_cap_H, Mat_i and Mat_!, since only IsUpper is checked.
    /// </summary>
    string SetupWord(string word)
    {
        string returnWord = string.Empty;
        if (!string.IsNullOrEmpty(word))
        {
            for (int i=0; i<word.Length; i++)
            {
                if (char.IsWhiteSpace(word[i]))
                {
                    returnWord += word[i];
                    continue;
                }

                string materialName = "Mat_";
                if (char.IsUpper(word[i]))
                {
                    materialName += "cap_";
                }
                materialName += word[i];
                returnWord += "<font=\"" + ThisText.font.name + "\" material=\"" + materialName + "\">" + word[i] + "</font>";
            }
        }
        return returnWord;
    }
}
