// The host's part: BepInEx creates the plug-in, then Unity calls its Awake().
new Colorblind.Colorblind().Awake();
