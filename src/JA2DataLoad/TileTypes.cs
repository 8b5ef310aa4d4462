namespace JA2DataLoad
{
    /// <summary>
    /// The names of the tile types, in tile type order: 0-6 land textures, 12-19 objects, 20-23
    /// full structures.
    /// </summary>
    public static class TileTypes
    {
        public static readonly string[] TypeNames = new string[]
        {
            "FIRSTTEXTURE", "SECONDTEXTURE", "THIRDTEXTURE", "FOURTHTEXTURE", "FIFTHTEXTURE",
            "SIXTHTEXTURE", "SEVENTHTEXTURE", "REGWATERTEXTURE", "DEEPWATERTEXTURE",
            "FIRSTCLIFFHANG", "FIRSTCLIFF", "FIRSTCLIFFSHADOW", "FIRSTOSTRUCT", "SECONDOSTRUCT",
            "THIRDOSTRUCT", "FOURTHOSTRUCT", "FIFTHOSTRUCT", "SIXTHOSTRUCT", "SEVENTHOSTRUCT",
            "EIGHTOSTRUCT", "FIRSTFULLSTRUCT", "SECONDFULLSTRUCT", "THIRDFULLSTRUCT",
            "FOURTHFULLSTRUCT"
        };
    }
}
