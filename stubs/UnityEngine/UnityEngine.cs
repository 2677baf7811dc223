// Stand-in for the Unity engine and Risk of Rain 2's assets: colours, textures, the game's prefabs with their renderers, and the log.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unity's Color also has an alpha channel; this stub has none.
    /// </summary>
    public struct Color
    {
        public float r, g, b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }
    }

    public static class Mathf
    {
        public static int Abs(int value) => Math.Abs(value);
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);
    }

    public enum TextureFormat { ARGB32 }

    public enum FilterMode { Point, Bilinear }

    public enum TextureWrapMode { Repeat, Clamp }

    public class Texture2D
    {
        private readonly Color[] pixels;

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public int width { get; }
        public int height { get; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }

        public void SetPixel(int x, int y, Color color) => pixels[Index(x, width) + Index(y, height) * width] = color;

        public Color GetPixel(int x, int y) => pixels[Index(x, width) + Index(y, height) * width];

        //Nothing to upload without a graphics card
        public void Apply() { }

        //A coordinate outside the texture repeats or clamps, as the wrap mode says
        private int Index(int coordinate, int size) => wrapMode == TextureWrapMode.Repeat ? (coordinate % size + size) % size : Math.Max(0, Math.Min(coordinate, size - 1));
    }

    public class MonoBehaviour
    {
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Material
    {
        public Texture2D mainTexture { get; set; }
    }

    public class Renderer
    {
        public Material material { get; } = new Material();
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class GameObject
    {
        /// <summary>
        /// Every object here holds one mesh and one skinned renderer, whatever its path.
        /// </summary>
        private readonly Renderer[] renderers = { new MeshRenderer(), new SkinnedMeshRenderer() };

        public T GetComponentInChildren<T>() => renderers.OfType<T>().FirstOrDefault();
    }

    //The game's assets: each path is its own prefab, the same object at every load
    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>
        /// Unity returns null for a path with no asset; this stub makes a prefab for any path.
        /// </summary>
        public static T Load<T>(string path) where T : GameObject, new()
        {
            if (!prefabs.TryGetValue(path, out GameObject prefab))
            {
                prefab = new T();
                prefabs[path] = prefab;
            }
            return (T)prefab;
        }
    }
}
