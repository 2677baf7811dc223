/*
 * Tests the plug-in end to end through the stubs: each test writes or deletes the settings file,
 * starts the plug-in as the host would, then loads prefabs and reads the textures the plug-in put
 * on their renderers. The stub loader returns one object per path, so a texture read after Start
 * is the one that start set, and a later Start replaces it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

//The plug-in's settings and the game's prefabs are shared static state
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ColorblindTests
{
    /// <summary>
    /// The stub settings file builds its path from the plug-in's GUID under the current folder, so
    /// this path only finds the file while it matches the GUID the plug-in declares.
    /// </summary>
    static readonly string ConfigPath = Path.Combine(Directory.GetCurrentDirectory(), "BepInEx", "config", "com.Taldatia.ColorblindMod.cfg");

    //As the game starts it: BepInEx creates the plug-in, Unity calls Awake()
    static void Start() => new Colorblind.Colorblind().Awake();

    /// <summary>
    /// Replaces the whole settings file; a setting the text leaves out falls back to its default,
    /// and binding then writes the full file again.
    /// </summary>
    static void Start(string settings)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
        File.WriteAllText(ConfigPath, settings);
        Start();
    }

    /// <summary>
    /// Divides by 256, not 255, so 128 gives exactly 0.5 and 255 gives about 0.996; the default
    /// colours are expected on this same scale.
    /// </summary>
    static Color Colour(int r, int g, int b) => new Color(r / 256f, g / 256f, b / 256f);

    static Texture2D Skinned(string path) => Resources.Load<GameObject>("prefabs/networkedobjects/" + path).GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture;

    static Texture2D Mesh(string path) => Resources.Load<GameObject>("prefabs/networkedobjects/" + path).GetComponentInChildren<MeshRenderer>().material.mainTexture;

    //One prefab and the default colour of each of the eight kinds
    static (Texture2D texture, Color colour)[] Kinds() => new[]
    {
        (Skinned("chest/Chest1"), Colour(0, 128, 255)),
        (Skinned("chest/EquipmentBarrel"), Colour(255, 128, 0)),
        (Skinned("chest/GoldChest"), Colour(255, 255, 0)),
        (Skinned("chest/DuplicatorMilitary"), Colour(16, 16, 16)),
        (Skinned("chest/DuplicatorWild"), Colour(100, 75, 0)),
        (Skinned("chest/Scrapper"), Colour(200, 200, 200)),
        (Mesh("shrines/ShrineBlood"), Colour(64, 64, 64)),
        (Mesh("brokendrones/Drone1Broken"), Colour(128, 128, 128)),
    };

    [Fact]
    public void SettingsFileIsWrittenWithDefaultsAndEditsAreUsedAtTheNextStart()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
        File.Delete(ConfigPath);
        Start();
        string[] lines = File.ReadAllLines(ConfigPath);
        // Nine sections in the order they are bound: texture settings, then one per kind numbered
        // 1 to 8.
        Assert.Equal(new[] { "[0 - Texture Settings]", "[1 - Default Color (Barrels, Chests, etc.)]", "[2 - Equipment Color]", "[3 - Legendary Chest Color]", "[4 - Legendary Printer Color]", "[5 - Boss Printer Color]", "[6 - Scrapper Color]", "[7 - Shrine Color]", "[8 - Drone Color]" }, lines.Where(l => l.StartsWith("[")));
        // 27 settings: three texture settings plus red, green and blue for each of the eight
        // kinds, so 3 + 8 × 3.
        Assert.Equal(27, lines.Count(l => !l.StartsWith("#") && l.Contains(" = ")));
        Assert.Equal(24, lines.Count(l => l == "## Range: 0-255"));
        string text = File.ReadAllText(ConfigPath);
        Assert.Contains("## The resolution of the texture.\nVisibility Texture Resolution = 16\n", text);
        Assert.Contains("[7 - Shrine Color]\n\n## Range: 0-255\nRed = 64\n", text);

        // Only the shrine's default red is 64, so this edit changes that one channel; pattern 1 is
        // the stripe pattern.
        File.WriteAllText(ConfigPath, text.Replace("Pattern Type = 0", "Pattern Type = 1").Replace("Red = 64", "Red = 192"));
        Start();
        Texture2D shrine = Mesh("shrines/ShrineBlood");
        // In pattern 1 even columns are black and odd ones keep the colour, so x = 0 is black and
        // x = 1 shows red 192 with the default green and blue of 64.
        Assert.Equal(new Color(0f, 0f, 0f), shrine.GetPixel(0, 0));
        Assert.Equal(Colour(192, 64, 64), shrine.GetPixel(1, 0));
        // The value read from the file is written back by Bind, so the edit survives the rewrite.
        Assert.Contains("Red = 192", File.ReadAllText(ConfigPath));
    }

    [Theory]
    [InlineData("true", 0)]
    [InlineData("true", 1)]
    [InlineData("true", 2)]
    [InlineData("true", 3)]
    [InlineData("true", 4)]
    [InlineData("false", 1)]
    public void TexturesAreDrawnInThePatternType(string texture, int type)
    {
        // Only the texture section is written, so every kind keeps its default colour.
        Start($"[0 - Texture Settings]\nApply Visibility Texture = {texture}\nVisibility Texture Resolution = 8\nPattern Type = {type}\n");
        var kinds = Kinds();
        Color black = new Color(0f, 0f, 0f);
        for (int x = 0; x < 8; x++)
        {
            for (int y = 0; y < 8; y++)
            {
                //Camo: one factor at each pixel, read off the default colour's blue
                float factor = kinds[0].texture.GetPixel(x, y).b / kinds[0].colour.b;
                Assert.InRange(factor, 0f, 1f);
                foreach (var (tex, colour) in kinds)
                {
                    Color pixel = tex.GetPixel(x, y);
                    // Pattern 4 and a switched-off texture both leave the plain colour; pattern 3
                    // is only bounded per channel by the default.
                    if (texture == "false" || type == 4) Assert.Equal(colour, pixel);
                    else if (type == 1) Assert.Equal(x % 2 == 0 ? black : colour, pixel);
                    else if (type == 2) Assert.Equal((x + y) % 2 == 1 ? black : colour, pixel);
                    else if (type == 0)
                    {
                        Assert.Equal(colour.r * factor, pixel.r, 5);
                        Assert.Equal(colour.g * factor, pixel.g, 5);
                        Assert.Equal(colour.b * factor, pixel.b, 5);
                    }
                    else
                    {
                        Assert.InRange(pixel.r, 0f, colour.r);
                        Assert.InRange(pixel.g, 0f, colour.g);
                        Assert.InRange(pixel.b, 0f, colour.b);
                    }
                }
            }
        }
        // Even with the texture off, each of the eight textures is 8 × 8, point-filtered and
        // repeating.
        Assert.All(kinds, kind => Assert.Equal((8, 8, FilterMode.Point, TextureWrapMode.Repeat), (kind.texture.width, kind.texture.height, kind.texture.filterMode, kind.texture.wrapMode)));
    }

    [Fact]
    public void EachObjectCarriesItsKindsTexture()
    {
        // With the texture off every pixel is the kind's colour, and the eight defaults all
        // differ, so pixel (0, 0) tells which kind's texture a prefab carries.
        Start("[0 - Texture Settings]\nApply Visibility Texture = false\n");
        var kinds = Kinds();
        //Kind, renderer (S skinned, M mesh), then the prefabs whose renderer carries that kind's texture
        string[] table =
        {
            "0 S chest/Barrel1 chest/Chest1 chest/Chest2 chest/CasinoChest chest/CategoryChestDamage chest/CategoryChestHealing chest/CategoryChestUtility chest/MultiShopLargeTerminal chest/MultiShopTerminal chest/Duplicator chest/DuplicatorLarge",
            "0 M chest/TripleShop chest/TripleShopLarge",
            "1 S chest/EquipmentBarrel chest/MultiShopEquipmentTerminal",
            "1 M chest/TripleShopEquipment",
            "2 S chest/GoldChest",
            "3 S chest/DuplicatorMilitary",
            "4 S chest/DuplicatorWild",
            "5 S chest/Scrapper",
            "5 M shrines/ShrineRestack",
            "6 M shrines/ShrineBlood shrines/ShrineBoss shrines/ShrineChance shrines/ShrineCombat shrines/ShrineGoldshoresAccess shrines/ShrineHealing RadarTower",
            "7 S brokendrones/MegaDroneBroken brokendrones/Turret1Broken",
            "7 M brokendrones/Drone1Broken brokendrones/Drone2Broken brokendrones/EmergencyDroneBroken brokendrones/EquipmentDroneBroken brokendrones/FlameDroneBroken brokendrones/MissileDroneBroken",
        };
        foreach (string[] row in table.Select(r => r.Split(' ')))
        {
            foreach (string path in row.Skip(2)) Assert.Equal(kinds[int.Parse(row[0])].colour, (row[1] == "S" ? Skinned(path) : Mesh(path)).GetPixel(0, 0));
        }
    }
}
