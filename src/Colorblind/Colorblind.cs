/*
 * Builds eight small patterned textures from user-configurable colours when the plugin starts,
 * then assigns them to the materials of chest, shop, printer, shrine and broken-drone prefabs so
 * each category of interactable shows its own colour. Awake does all the work in one fixed order:
 * bind config entries, turn the RGB integers into Unity colours, fill every texture pixel by pixel
 * with the chosen pattern, upload the pixels with Apply, and finally load each prefab by resource
 * path and swap its main texture. The static ConfigEntry properties hold the values bound in
 * Awake; the textures themselves live only in local variables and are reachable afterwards through
 * the materials they were assigned to.
 */
using BepInEx;
using BepInEx.Configuration;
using UnityEngine;
using System;

namespace Colorblind
{
    /// <summary>
    /// Registers the class with BepInEx under this GUID, display name and version; BaseUnityPlugin
    /// supplies the Config file used below and lets Unity call Awake when the plugin object starts.
    /// </summary>
    [BepInPlugin("com.Taldatia.ColorblindMod", "Colorblind Mod", "0.0.1")]
    public class Colorblind : BaseUnityPlugin

    {

        //Configs
        public static ConfigEntry<int> configDefaultR { get; set; }
        /// <summary>
        /// Each colour category is three int entries, one per channel, on a 0–255 scale; Awake
        /// reads them once to build that category's texture, so a value changed later does not
        /// affect textures already built here.
        /// </summary>
        public static ConfigEntry<int> configDefaultG { get; set; }
        public static ConfigEntry<int> configDefaultB { get; set; }
        public static ConfigEntry<int> configEquipmentR { get; set; }
        public static ConfigEntry<int> configEquipmentG { get; set; }
        public static ConfigEntry<int> configEquipmentB { get; set; }
        public static ConfigEntry<int> configGoldR { get; set; }
        public static ConfigEntry<int> configGoldG { get; set; }
        public static ConfigEntry<int> configGoldB { get; set; }
        public static ConfigEntry<int> configMilitaryR { get; set; }
        public static ConfigEntry<int> configMilitaryG { get; set; }
        public static ConfigEntry<int> configMilitaryB { get; set; }
        public static ConfigEntry<int> configWildR { get; set; }
        public static ConfigEntry<int> configWildG { get; set; }
        public static ConfigEntry<int> configWildB { get; set; }
        public static ConfigEntry<int> configScrapperR { get; set; }
        public static ConfigEntry<int> configScrapperG { get; set; }
        public static ConfigEntry<int> configScrapperB { get; set; }
        public static ConfigEntry<int> configShrineR { get; set; }
        public static ConfigEntry<int> configShrineG { get; set; }
        public static ConfigEntry<int> configShrineB { get; set; }
        public static ConfigEntry<int> configDroneR { get; set; }
        public static ConfigEntry<int> configDroneG { get; set; }
        public static ConfigEntry<int> configDroneB { get; set; }
        /// <summary>
        /// When true, Awake paints a pattern chosen by configTextureType; when false, every texture
        /// falls through to the solid-colour branch regardless of the pattern type.
        /// </summary>
        public static ConfigEntry<bool> configTextureEnable { get; set; }
        /// <summary>
        /// Used as both width and height of every texture, and doubled to bound the pixel-filling
        /// loops.
        /// </summary>
        public static ConfigEntry<int> configTextureSize { get; set; }
        /// <summary>
        /// Only 0 to 3 select a pattern; any other number reaches the final else branch and gives a
        /// solid colour, just as disabling the texture does.
        /// </summary>
        public static ConfigEntry<int> configTextureType { get; set; }

        //Code

        public void Awake()
        {
            //Config
            configTextureEnable = Config.Bind("0 - Texture Settings", "Apply Visibility Texture", true, "Applies an added texture to give objects increased visibility. Uses a solid color instead when set to 'false'.");
            // Sections share the key names Red, Green and Blue; the section string keeps them
            // apart, so renaming a section makes it a different entry with its default value.
            configTextureSize = Config.Bind("0 - Texture Settings", "Visibility Texture Resolution", 16, "The resolution of the texture.");
            configTextureType = Config.Bind("0 - Texture Settings", "Pattern Type", 0, "Type of texture used: 0 = Random Static (Camo Pattern), 1 = Stripes, 2 = Checkerboard, 3 = Chaos (Completely random static)");
            configDefaultR = Config.Bind("1 - Default Color (Barrels, Chests, etc.)", "Red", 0, "Range: 0-255");
            configDefaultG = Config.Bind("1 - Default Color (Barrels, Chests, etc.)", "Green", 128, "Range: 0-255");
            configDefaultB = Config.Bind("1 - Default Color (Barrels, Chests, etc.)", "Blue", 255, "Range: 0-255");
            configEquipmentR = Config.Bind("2 - Equipment Color", "Red", 255, "Range: 0-255");
            configEquipmentG = Config.Bind("2 - Equipment Color", "Green", 128, "Range: 0-255");
            configEquipmentB = Config.Bind("2 - Equipment Color", "Blue", 0, "Range: 0-255");
            configGoldR = Config.Bind("3 - Legendary Chest Color", "Red", 255, "Range: 0-255");
            configGoldG = Config.Bind("3 - Legendary Chest Color", "Green", 255, "Range: 0-255");
            configGoldB = Config.Bind("3 - Legendary Chest Color", "Blue", 0, "Range: 0-255");
            configMilitaryR = Config.Bind("4 - Legendary Printer Color", "Red", 16, "Range: 0-255");
            configMilitaryG = Config.Bind("4 - Legendary Printer Color", "Green", 16, "Range: 0-255");
            configMilitaryB = Config.Bind("4 - Legendary Printer Color", "Blue", 16, "Range: 0-255");
            configWildR = Config.Bind("5 - Boss Printer Color", "Red", 100, "Range: 0-255");
            configWildG = Config.Bind("5 - Boss Printer Color", "Green", 75, "Range: 0-255");
            configWildB = Config.Bind("5 - Boss Printer Color", "Blue", 0, "Range: 0-255");
            configScrapperR = Config.Bind("6 - Scrapper Color", "Red", 200, "Range: 0-255");
            configScrapperG = Config.Bind("6 - Scrapper Color", "Green", 200, "Range: 0-255");
            configScrapperB = Config.Bind("6 - Scrapper Color", "Blue", 200, "Range: 0-255");
            configShrineR = Config.Bind("7 - Shrine Color", "Red", 64, "Range: 0-255");
            configShrineG = Config.Bind("7 - Shrine Color", "Green", 64, "Range: 0-255");
            configShrineB = Config.Bind("7 - Shrine Color", "Blue", 64, "Range: 0-255");
            configDroneR = Config.Bind("8 - Drone Color", "Red", 128, "Range: 0-255");
            configDroneG = Config.Bind("8 - Drone Color", "Green", 128, "Range: 0-255");
            configDroneB = Config.Bind("8 - Drone Color", "Blue", 128, "Range: 0-255");

            //Create Textures
            print("Creating textures...");
            // Snapshot the settings into locals so the loop below reads plain values instead of
            // ConfigEntry properties on every pixel.
            bool texture = configTextureEnable.Value; 
            int texSize = configTextureSize.Value; 
            int texType = configTextureType.Value;
            // Each channel is divided by 256, not 255, and nothing clamps it: the default blue 255
            // becomes 255/256 ≈ 0.996, green 128 becomes exactly 0.5, and an out-of-range 300
            // would give about 1.17; alpha is left at 1.
            Color defaultCol = new Color((configDefaultR.Value/256f),(configDefaultG.Value/256f),(configDefaultB.Value/256f));
            Color equipmentCol = new Color((configEquipmentR.Value/256f),(configEquipmentG.Value/256f),(configEquipmentB.Value/256f));
            Color goldChestCol = new Color((configGoldR.Value/256f),(configGoldG.Value/256f),(configGoldB.Value/256f));
            Color militaryCol = new Color((configMilitaryR.Value/256f),(configMilitaryG.Value/256f),(configMilitaryB.Value/256f));
            Color wildCol = new Color((configWildR.Value/256f),(configWildG.Value/256f),(configWildB.Value/256f));
            Color scrapperCol = new Color((configScrapperR.Value/256f),(configScrapperG.Value/256f),(configScrapperB.Value/256f));
            Color shrineCol = new Color((configShrineR.Value/256f),(configShrineG.Value/256f),(configShrineB.Value/256f));
            Color droneCol = new Color((configDroneR.Value/256f),(configDroneG.Value/256f),(configDroneB.Value/256f));
            // One texture per colour category, all the same square size, 32-bit with alpha and
            // created without mipmaps (the false argument).
            Texture2D tex = new Texture2D(texSize,texSize,TextureFormat.ARGB32,false);
			Texture2D texEquip = new Texture2D(texSize,texSize,TextureFormat.ARGB32,false);
			Texture2D texGold = new Texture2D(texSize,texSize,TextureFormat.ARGB32,false);
            Texture2D texMilitary = new Texture2D(texSize,texSize,TextureFormat.ARGB32,false);
			Texture2D texWild = new Texture2D(texSize,texSize,TextureFormat.ARGB32,false);
            Texture2D texScrapper = new Texture2D(texSize,texSize,TextureFormat.ARGB32,false);
            Texture2D texShrine = new Texture2D(texSize,texSize,TextureFormat.ARGB32,false);
            Texture2D texDrone = new Texture2D(texSize,texSize,TextureFormat.ARGB32,false);
			// Point filtering keeps each texel a hard-edged block when magnified, so stripes,
			// checks and static stay crisp instead of blurring into the base colour.
			tex.filterMode = FilterMode.Point;
			texEquip.filterMode = FilterMode.Point;
			texGold.filterMode = FilterMode.Point;
            texMilitary.filterMode = FilterMode.Point;
			texWild.filterMode = FilterMode.Point;
            texScrapper.filterMode = FilterMode.Point;
            texShrine.filterMode = FilterMode.Point;
            texDrone.filterMode = FilterMode.Point;
			// Repeat wrap tiles the small texture across UV coordinates outside 0–1, so the
			// pattern repeats over the model rather than stretching its edge pixels.
			tex.wrapMode = TextureWrapMode.Repeat;
			texEquip.wrapMode = TextureWrapMode.Repeat;
			texGold.wrapMode = TextureWrapMode.Repeat;
            texMilitary.wrapMode = TextureWrapMode.Repeat;
			texWild.wrapMode = TextureWrapMode.Repeat;
            texScrapper.wrapMode = TextureWrapMode.Repeat;
            texShrine.wrapMode = TextureWrapMode.Repeat;
            texDrone.wrapMode = TextureWrapMode.Repeat;
			int i;
			// j walks rows and i walks columns, each from 0 to texSize*2−1; with the default size
			// 16 that is 32×32 writes into a 16×16 texture, and all eight textures receive the
			// same coordinate on each pass.
			int j = 0;
			while (j < texSize*2)
			{
				// Column counter must restart for every row, otherwise only the first row would be
				// written.
				i = 0;
				while (i < texSize*2)
				{
					// Camo static: one random factor per pixel scales all three channels equally,
					// keeping the hue and varying only brightness; the same factor is reused for
					// all eight textures, so every category shows the identical speckle layout in
					// its own colour.
					if(texture == true && texType == 0) {
                        // Range between two floats is inclusive, so a pixel can come out fully
                        // black (0) or at the full configured colour (1).
                        float rng = UnityEngine.Random.Range(0f,1f);
						// The row written is |j−15|, not j: for j = 0…15 it runs 15 down to 0,
						// then for j = 16…31 it climbs 1, 2 … 16, so rows near the bottom are
						// written twice and the later pass wins.
						tex.SetPixel(i,Mathf.Abs(j-15), new Color(defaultCol.r*rng,defaultCol.g*rng,defaultCol.b*rng));
						texEquip.SetPixel(i,Mathf.Abs(j-15), new Color(equipmentCol.r*rng,equipmentCol.g*rng,equipmentCol.b*rng));
						texGold.SetPixel(i,Mathf.Abs(j-15), new Color(goldChestCol.r*rng,goldChestCol.g*rng,goldChestCol.b*rng));
                        texMilitary.SetPixel(i,Mathf.Abs(j-15), new Color(militaryCol.r*rng,militaryCol.g*rng,militaryCol.b*rng));
						texWild.SetPixel(i,Mathf.Abs(j-15), new Color(wildCol.r*rng,wildCol.g*rng,wildCol.b*rng));
                        texScrapper.SetPixel(i,Mathf.Abs(j-15), new Color(scrapperCol.r*rng,scrapperCol.g*rng,scrapperCol.b*rng));
                        texShrine.SetPixel(i,Mathf.Abs(j-15), new Color(shrineCol.r*rng,shrineCol.g*rng,shrineCol.b*rng));
                        texDrone.SetPixel(i,Mathf.Abs(j-15), new Color(droneCol.r*rng,droneCol.g*rng,droneCol.b*rng));
					} else if (texture == true && texType == 1) {
                        // Stripes: parity of the column alone decides, so even columns are black
                        // and odd columns take the solid colour, giving one-pixel-wide vertical
                        // stripes; with i = 4 the pixel is black, with i = 5 it is coloured.
                        if((i) % 2 == 0) {
						    tex.SetPixel(i,Mathf.Abs(j-15), new Color(0f,0f,0f));
						    texEquip.SetPixel(i,Mathf.Abs(j-15), new Color(0f,0f,0f));
						    texGold.SetPixel(i,Mathf.Abs(j-15), new Color(0f,0f,0f));
                            texMilitary.SetPixel(i,Mathf.Abs(j-15), new Color(0f,0f,0f));
						    texWild.SetPixel(i,Mathf.Abs(j-15), new Color(0f,0f,0f));
                            texScrapper.SetPixel(i,Mathf.Abs(j-15), new Color(0f,0f,0f));
                            texShrine.SetPixel(i,Mathf.Abs(j-15), new Color(0f,0f,0f));
                            texDrone.SetPixel(i,Mathf.Abs(j-15), new Color(0f,0f,0f));
                    } else {
						    tex.SetPixel(i,Mathf.Abs(j-15), new Color(defaultCol.r,defaultCol.g,defaultCol.b));
						    texEquip.SetPixel(i,Mathf.Abs(j-15), new Color(equipmentCol.r,equipmentCol.g,equipmentCol.b));
						    texGold.SetPixel(i,Mathf.Abs(j-15), new Color(goldChestCol.r,goldChestCol.g,goldChestCol.b));
                            texMilitary.SetPixel(i,Mathf.Abs(j-15), new Color(militaryCol.r,militaryCol.g,militaryCol.b));
						    texWild.SetPixel(i,Mathf.Abs(j-15), new Color(wildCol.r,wildCol.g,wildCol.b));
                            texScrapper.SetPixel(i,Mathf.Abs(j-15), new Color(scrapperCol.r,scrapperCol.g,scrapperCol.b));
                            texShrine.SetPixel(i,Mathf.Abs(j-15), new Color(shrineCol.r,shrineCol.g,shrineCol.b));
                            texDrone.SetPixel(i,Mathf.Abs(j-15), new Color(droneCol.r,droneCol.g,droneCol.b));
                    }
					} else if (texture == true && texType == 2) {
                        // Checkerboard: parity of i+j alternates along both axes; e.g. (i=2, j=3)
                        // is odd and coloured, (i=3, j=3) is even and black. It tests j rather
                        // than the written row |j−15|, but since subtracting 15 flips parity
                        // uniformly the result is still a checkerboard.
                        if((i+j) % 2 == 0) {
						    tex.SetPixel(i,Mathf.Abs(j-15), new Color(0f,0f,0f));
						    texEquip.SetPixel(i,Mathf.Abs(j-15), new Color(0f,0f,0f));
						    texGold.SetPixel(i,Mathf.Abs(j-15), new Color(0f,0f,0f));
                            texMilitary.SetPixel(i,Mathf.Abs(j-15), new Color(0f,0f,0f));
						    texWild.SetPixel(i,Mathf.Abs(j-15), new Color(0f,0f,0f));
                            texScrapper.SetPixel(i,Mathf.Abs(j-15), new Color(0f,0f,0f));
                            texShrine.SetPixel(i,Mathf.Abs(j-15), new Color(0f,0f,0f));
                            texDrone.SetPixel(i,Mathf.Abs(j-15), new Color(0f,0f,0f));
                    } else {
						    tex.SetPixel(i,Mathf.Abs(j-15), new Color(defaultCol.r,defaultCol.g,defaultCol.b));
						    texEquip.SetPixel(i,Mathf.Abs(j-15), new Color(equipmentCol.r,equipmentCol.g,equipmentCol.b));
						    texGold.SetPixel(i,Mathf.Abs(j-15), new Color(goldChestCol.r,goldChestCol.g,goldChestCol.b));
                            texMilitary.SetPixel(i,Mathf.Abs(j-15), new Color(militaryCol.r,militaryCol.g,militaryCol.b));
						    texWild.SetPixel(i,Mathf.Abs(j-15), new Color(wildCol.r,wildCol.g,wildCol.b));
                            texScrapper.SetPixel(i,Mathf.Abs(j-15), new Color(scrapperCol.r,scrapperCol.g,scrapperCol.b));
                            texShrine.SetPixel(i,Mathf.Abs(j-15), new Color(shrineCol.r,shrineCol.g,shrineCol.b));
                            texDrone.SetPixel(i,Mathf.Abs(j-15), new Color(droneCol.r,droneCol.g,droneCol.b));
                    }
					} else if (texture == true && texType == 3) {
						// Chaos static: each channel gets its own random value between 0 and that
						// channel's configured level, so unlike the camo branch the hue shifts
						// from pixel to pixel, and a channel configured as 0 always stays 0.
						tex.SetPixel(i,Mathf.Abs(j-15), new Color(UnityEngine.Random.Range(0f,defaultCol.r),UnityEngine.Random.Range(0f,defaultCol.g),UnityEngine.Random.Range(0f,defaultCol.b)));
						texEquip.SetPixel(i,Mathf.Abs(j-15), new Color(UnityEngine.Random.Range(0f,equipmentCol.r),UnityEngine.Random.Range(0f,equipmentCol.g),UnityEngine.Random.Range(0f,equipmentCol.b)));
						texGold.SetPixel(i,Mathf.Abs(j-15), new Color(UnityEngine.Random.Range(0f,goldChestCol.r),UnityEngine.Random.Range(0f,goldChestCol.g),UnityEngine.Random.Range(0f,goldChestCol.b)));
                        texMilitary.SetPixel(i,Mathf.Abs(j-15), new Color(UnityEngine.Random.Range(0f,militaryCol.r),UnityEngine.Random.Range(0f,militaryCol.g),UnityEngine.Random.Range(0f,militaryCol.b)));
						texWild.SetPixel(i,Mathf.Abs(j-15), new Color(UnityEngine.Random.Range(0f,wildCol.r),UnityEngine.Random.Range(0f,wildCol.g),UnityEngine.Random.Range(0f,wildCol.b)));
                        texScrapper.SetPixel(i,Mathf.Abs(j-15), new Color(UnityEngine.Random.Range(0f,scrapperCol.r),UnityEngine.Random.Range(0f,scrapperCol.g),UnityEngine.Random.Range(0f,scrapperCol.b)));
                        texShrine.SetPixel(i,Mathf.Abs(j-15), new Color(UnityEngine.Random.Range(0f,shrineCol.r),UnityEngine.Random.Range(0f,shrineCol.g),UnityEngine.Random.Range(0f,shrineCol.b)));
                        texDrone.SetPixel(i,Mathf.Abs(j-15), new Color(UnityEngine.Random.Range(0f,droneCol.r),UnityEngine.Random.Range(0f,droneCol.g),UnityEngine.Random.Range(0f,droneCol.b)));
					} else {
						// Solid fill, reached when the texture option is off or the pattern type
						// is not 0–3; every pixel is the plain configured colour at full alpha.
						tex.SetPixel(i,Mathf.Abs(j-15), new Color(defaultCol.r,defaultCol.g,defaultCol.b));
						texEquip.SetPixel(i,Mathf.Abs(j-15), new Color(equipmentCol.r,equipmentCol.g,equipmentCol.b));
						texGold.SetPixel(i,Mathf.Abs(j-15), new Color(goldChestCol.r,goldChestCol.g,goldChestCol.b));
                        texMilitary.SetPixel(i,Mathf.Abs(j-15), new Color(militaryCol.r,militaryCol.g,militaryCol.b));
						texWild.SetPixel(i,Mathf.Abs(j-15), new Color(wildCol.r,wildCol.g,wildCol.b));
                        texScrapper.SetPixel(i,Mathf.Abs(j-15), new Color(scrapperCol.r,scrapperCol.g,scrapperCol.b));
                        texShrine.SetPixel(i,Mathf.Abs(j-15), new Color(shrineCol.r,shrineCol.g,shrineCol.b));
                        texDrone.SetPixel(i,Mathf.Abs(j-15), new Color(droneCol.r,droneCol.g,droneCol.b));
					}
					++i;
				}
				++j;
			}
			// SetPixel only changes the CPU-side copy; Apply uploads the pixels to the GPU, and
			// without it the materials would display the texture's initial contents instead of the
			// pattern.
			tex.Apply();
			texEquip.Apply();
			texGold.Apply();
			texMilitary.Apply();
			texWild.Apply();
			texScrapper.Apply();
			texShrine.Apply();
			texDrone.Apply();
            //Apply Textures
			print("Starting texture replacement...");
            
			print("Replacing Chests...");
			// Each line loads a prefab by its Resources path, takes the first renderer of the
			// requested type found on it or its children, and sets that material's main texture;
			// if the path finds no prefab or no such renderer, the chain throws and every later
			// replacement in Awake is skipped.
			Resources.Load<GameObject>("prefabs/networkedobjects/chest/Barrel1").GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = tex;
			Resources.Load<GameObject>("prefabs/networkedobjects/chest/Chest1").GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = tex;
			Resources.Load<GameObject>("prefabs/networkedobjects/chest/Chest2").GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = tex;
			Resources.Load<GameObject>("prefabs/networkedobjects/chest/CasinoChest").GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = tex;
			Resources.Load<GameObject>("prefabs/networkedobjects/chest/CategoryChestDamage").GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = tex;
			Resources.Load<GameObject>("prefabs/networkedobjects/chest/CategoryChestHealing").GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = tex;
			Resources.Load<GameObject>("prefabs/networkedobjects/chest/CategoryChestUtility").GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = tex;
			// Gold chest gets its own texture; the plain, category and casino chests above share
			// the default one.
			Resources.Load<GameObject>("prefabs/networkedobjects/chest/GoldChest").GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = texGold;
			Resources.Load<GameObject>("prefabs/networkedobjects/chest/EquipmentBarrel").GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = texEquip;
			
			print("Replacing Multishops...");
			// Equipment terminal uses the equipment texture, the other multishop terminals the
			// default; these look up a SkinnedMeshRenderer while the triple-shop prefabs below
			// look up a plain MeshRenderer.
			Resources.Load<GameObject>("prefabs/networkedobjects/chest/MultiShopEquipmentTerminal").GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = texEquip;
			Resources.Load<GameObject>("prefabs/networkedobjects/chest/MultiShopLargeTerminal").GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = tex;
			Resources.Load<GameObject>("prefabs/networkedobjects/chest/MultiShopTerminal").GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = tex;
			Resources.Load<GameObject>("prefabs/networkedobjects/chest/TripleShop").GetComponentInChildren<MeshRenderer>().material.mainTexture = tex;
			Resources.Load<GameObject>("prefabs/networkedobjects/chest/TripleShopEquipment").GetComponentInChildren<MeshRenderer>().material.mainTexture = texEquip;
			Resources.Load<GameObject>("prefabs/networkedobjects/chest/TripleShopLarge").GetComponentInChildren<MeshRenderer>().material.mainTexture = tex;
			
            print("Replacing Recyclers...");
			Resources.Load<GameObject>("prefabs/networkedobjects/chest/Duplicator").GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = tex;
			Resources.Load<GameObject>("prefabs/networkedobjects/chest/DuplicatorLarge").GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = tex;
			// Military and wild printers take their own textures; the two ordinary duplicators
			// keep the default one.
			Resources.Load<GameObject>("prefabs/networkedobjects/chest/DuplicatorMilitary").GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = texMilitary;
			Resources.Load<GameObject>("prefabs/networkedobjects/chest/DuplicatorWild").GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = texWild;
			Resources.Load<GameObject>("prefabs/networkedobjects/chest/Scrapper").GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = texScrapper;
            
			print("Replacing Shrines...");
			Resources.Load<GameObject>("prefabs/networkedobjects/shrines/ShrineBlood").GetComponentInChildren<MeshRenderer>().material.mainTexture = texShrine;
			Resources.Load<GameObject>("prefabs/networkedobjects/shrines/ShrineBoss").GetComponentInChildren<MeshRenderer>().material.mainTexture = texShrine;
			Resources.Load<GameObject>("prefabs/networkedobjects/shrines/ShrineChance").GetComponentInChildren<MeshRenderer>().material.mainTexture = texShrine;
			Resources.Load<GameObject>("prefabs/networkedobjects/shrines/ShrineCombat").GetComponentInChildren<MeshRenderer>().material.mainTexture = texShrine;
			Resources.Load<GameObject>("prefabs/networkedobjects/shrines/ShrineGoldshoresAccess").GetComponentInChildren<MeshRenderer>().material.mainTexture = texShrine;
			Resources.Load<GameObject>("prefabs/networkedobjects/shrines/ShrineHealing").GetComponentInChildren<MeshRenderer>().material.mainTexture = texShrine;
			// Restack shrine is given the scrapper texture rather than the shrine texture used for
			// the others in this group.
			Resources.Load<GameObject>("prefabs/networkedobjects/shrines/ShrineRestack").GetComponentInChildren<MeshRenderer>().material.mainTexture = texScrapper;
			// Radar tower sits outside the shrines folder but is coloured with the shrine texture.
			Resources.Load<GameObject>("prefabs/networkedobjects/RadarTower").GetComponentInChildren<MeshRenderer>().material.mainTexture = texShrine;
            
			print("Replacing Drones...");
			// Broken drones and turrets all share the drone texture; most are looked up by
			// MeshRenderer, but the mega drone and turret use SkinnedMeshRenderer.
			Resources.Load<GameObject>("prefabs/networkedobjects/brokendrones/Drone1Broken").GetComponentInChildren<MeshRenderer>().material.mainTexture = texDrone;
			Resources.Load<GameObject>("prefabs/networkedobjects/brokendrones/Drone2Broken").GetComponentInChildren<MeshRenderer>().material.mainTexture = texDrone;
			Resources.Load<GameObject>("prefabs/networkedobjects/brokendrones/EmergencyDroneBroken").GetComponentInChildren<MeshRenderer>().material.mainTexture = texDrone;
			Resources.Load<GameObject>("prefabs/networkedobjects/brokendrones/EquipmentDroneBroken").GetComponentInChildren<MeshRenderer>().material.mainTexture = texDrone;
			Resources.Load<GameObject>("prefabs/networkedobjects/brokendrones/FlameDroneBroken").GetComponentInChildren<MeshRenderer>().material.mainTexture = texDrone;
			Resources.Load<GameObject>("prefabs/networkedobjects/brokendrones/MegaDroneBroken").GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = texDrone;
			Resources.Load<GameObject>("prefabs/networkedobjects/brokendrones/MissileDroneBroken").GetComponentInChildren<MeshRenderer>().material.mainTexture = texDrone;
			Resources.Load<GameObject>("prefabs/networkedobjects/brokendrones/Turret1Broken").GetComponentInChildren<SkinnedMeshRenderer>().material.mainTexture = texDrone;
			
			// Only reached when every load and renderer lookup above succeeded.
			print("Done!!");
        }
    }
}
