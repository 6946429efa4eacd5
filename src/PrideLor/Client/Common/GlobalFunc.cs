using System.Collections.Generic;
using UnityEngine;

namespace PrideLor.Client.Common
{
    public static class GlobalFunc
    {
        /// <summary>
        /// The font of the client's language, set once that font is loaded.
        /// </summary>
        public static UIFont GameFont { get; set; }

        /// <summary>
        /// Gives every label under the object the font of the client's language.
        /// </summary>
        public static void SetFont(GameObject go)
        {
            if (go != null && GameFont != null)
            {
                foreach (UILabel label in go.GetComponentsInChildren<UILabel>(true))
                {
                    label.font = GameFont;
                }
            }
        }

        /// <summary>
        /// The scale that shows an atlas sprite at its pixel size.
        /// </summary>
        public static Vector3 SpriteScale(UIAtlas atlas, string spriteName)
        {
            UIAtlas.Sprite sprite = atlas != null ? atlas.GetSprite(spriteName) : null;
            if (sprite == null)
            {
                return Vector3.one;
            }
            return new Vector3(sprite.outer.width, sprite.outer.height, 1f);
        }

        /// <summary>
        /// Counts an event in the analytics service, which the platform reaches through its bridge.
        /// </summary>
        public static void SendUmengEventName(string eventName)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.umeng.analytics.MobclickAgent"))
            {
                jc.CallStatic("onEvent", eventName);
            }
        }

        /// <summary>
        /// Keeps, of the state machines given, those whose name holds the key.
        /// </summary>
        public static void CollectPlayMaker(PlayMakerFSM[] playMakerFsms, List<PlayMakerFSM> collected, string nameKey)
        {
            collected.Clear();
            if (playMakerFsms != null)
            {
                foreach (PlayMakerFSM fsm in playMakerFsms)
                {
                    if (fsm != null && fsm.FsmName.Contains(nameKey))
                    {
                        collected.Add(fsm);
                    }
                }
            }
        }
    }

    public delegate bool RefTask<T>(ref T value);

    public static class CommonFunc
    {
        /// <summary>
        /// The scale that shows a texture at its pixel size.
        /// </summary>
        public static Vector3 GetTextureScale(Texture texture)
        {
            if (texture == null)
            {
                return Vector3.one;
            }
            return new Vector3(texture.width, texture.height, 1f);
        }

        /// <summary>
        /// Runs the tasks in order until one succeeds; the value is what the last task run left.
        /// </summary>
        public static bool DoTaskList<T>(ref T value, params RefTask<T>[] tasks)
        {
            for (int i = 0; i < tasks.Length; i++)
            {
                if (tasks[i](ref value))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
