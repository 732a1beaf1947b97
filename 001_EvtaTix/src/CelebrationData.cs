/*
 * Holds the layout and animation settings for one or two celebration words, with every second-word
 * setting kept in a twin field ending in 2. One constructor builds default settings for a given
 * ID. Another copies an existing entry under a new ID and fills in any missing words or curves.
 * The parameterless one applies the defaults with an empty ID.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CelebrationData
{
    // Fields...
    public string ID;
    public bool Use2Words;
    public string Word;
    public string Word2;
    public float FontSize;
    public float FontSize2;
    public float FontKern;
    public float FontKern2;
    public bool UniversalSpacing;
    public bool UniversalSpacing2;
    public List<float> Spacings;
    public List<float> Spacings2;
    public LetterLayoutType LayoutType;
    public LetterLayoutType LayoutType2;
    public float DistortionAmount;
    public float DistortionAmount2;
    public AnimationCurve Curve;
    public AnimationCurve Curve2;
    public float CurveAmount;
    public float CurveAmount2;
    public LetterAnimations Animations;
    public LetterAnimations Animations2;
    public int AnimationID;
    public int AnimationID2;
    public List<float> AnimationDelays;
    public List<float> AnimationDelays2;
    public bool AnimateWord;
    public bool AnimateWord2;
    public float MasterOffsetX;
    public float MasterOffsetX2;
    public float MasterOffsetY;
    public float MasterOffsetY2;
    
    // Constructors...
    public CelebrationData( CelebrationData data,  string id)
    {
        this.ID = id;
        this.Use2Words = data.Use2Words;
        this.Word = data.Word;
        // A null or empty word falls back to the same placeholder that the ID constructor uses.
        if(string.IsNullOrEmpty(value:  this.Word))
        {
            this.Word = "test";
        }
        
        this.Word2 = data.Word2;
        if(string.IsNullOrEmpty(value:  this.Word2))
        {
            this.Word2 = "test";
        }
        
        this.FontSize = data.FontSize;
        this.FontSize2 = data.FontSize2;
        this.FontKern = data.FontKern;
        this.FontKern2 = data.FontKern2;
        this.UniversalSpacing = data.UniversalSpacing;
        this.UniversalSpacing2 = data.UniversalSpacing2;
        this.Spacings = data.Spacings;
        this.Spacings2 = data.Spacings2;
        this.LayoutType = data.LayoutType;
        this.LayoutType2 = data.LayoutType2;
        this.DistortionAmount = data.DistortionAmount;
        this.DistortionAmount2 = data.DistortionAmount2;
        this.Curve = data.Curve;
        if(null == this.Curve)
        {
            // The fallback curve goes from value 0 at time 0 to value 1 at time 1, the same shape
            // the ID constructor gives new entries.
            this.Curve = new AnimationCurve(keys:  new Keyframe[]{new UnityEngine.Keyframe(time:  0f, value:  0f), new UnityEngine.Keyframe(time:  1f, value:  1f)});
        }
        
        this.Curve2 = data.Curve2;
        if(null == this.Curve2)
        {
            this.Curve2 = new AnimationCurve(keys:  new Keyframe[]{new UnityEngine.Keyframe(time:  0f, value:  0f), new UnityEngine.Keyframe(time:  1f, value:  1f)});
        }
        
        this.CurveAmount = data.CurveAmount;
        this.CurveAmount2 = data.CurveAmount2;
        this.Animations = data.Animations;
        this.Animations2 = data.Animations2;
        this.AnimationID = data.AnimationID;
        this.AnimationID2 = data.AnimationID2;
        this.AnimationDelays = data.AnimationDelays;
        this.AnimationDelays2 = data.AnimationDelays2;
        this.AnimateWord = data.AnimateWord;
        this.AnimateWord2 = data.AnimateWord2;
        this.MasterOffsetX = data.MasterOffsetX;
        this.MasterOffsetX2 = data.MasterOffsetX2;
        this.MasterOffsetY = data.MasterOffsetY;
        this.MasterOffsetY2 = data.MasterOffsetY2;
    }
    /// <summary>
    /// Sets the starting values for a fresh entry: 22-point text for both words, no kerning or
    /// distortion, uniform spacing, curve strength 1, no letter animations and whole-word animation
    /// on. The master offsets are not assigned here, so they keep their default of 0.
    /// </summary>
    public CelebrationData(string id)
    {
        this.ID = id;
        this.Use2Words = false;
        this.Word = "test";
        this.Word2 = "test";
        this.FontSize = 22f;
        this.FontSize2 = 22f;
        this.FontKern = 0f;
        this.FontKern2 = 0f;
        this.UniversalSpacing = true;
        this.UniversalSpacing2 = true;
        this.Spacings = new List<System.Single>();
        this.Spacings2 = new List<System.Single>();
        // Casting 0 picks whichever LetterLayoutType member has the value 0.
        this.LayoutType = (LetterLayoutType)0;
        this.LayoutType2 = (LetterLayoutType)0;
        this.DistortionAmount = 0f;
        this.DistortionAmount2 = 0f;
        this.Curve = new AnimationCurve(keys:  new Keyframe[]{new UnityEngine.Keyframe(time:  0f, value:  0f), new UnityEngine.Keyframe(time:  1f, value:  1f)});
        this.Curve2 = new AnimationCurve(keys:  new Keyframe[]{new UnityEngine.Keyframe(time:  0f, value:  0f), new UnityEngine.Keyframe(time:  1f, value:  1f)});
        this.CurveAmount = 1f;
        this.CurveAmount2 = 1f;
        this.Animations = LetterAnimations.None;
        this.Animations2 = LetterAnimations.None;
        this.AnimationID = 0;
        this.AnimationID2 = 0;
        this.AnimationDelays = new List<System.Single>();
        this.AnimationDelays2 = new List<System.Single>();
        this.AnimateWord = true;
        this.AnimateWord2 = true;
    }
    /// <summary>
    /// Chains to the ID constructor, so a parameterless instance gets the same defaults with an
    /// empty ID.
    /// </summary>
    public CelebrationData() : this(id:  string.Empty)
    {
    }

}
