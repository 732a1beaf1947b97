namespace FluffyUnderware.Curvy
{
    public enum CurvyInterpolation
    {
        // IMPORTANT: This must remain sorted by number of points!
        Linear,
        CatmullRom, 
        TCB,
        Bezier
    }

}
