using System.Collections.Generic;
using UnityEngine;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// The names of the move clips.
    /// </summary>
    public static class AniMoveState
    {
        public const string Run = "Run";
        public const string Walk = "Walk";
        public const string FrontMove = "FrontMove";
        public const string BackMove = "BackMove";
    }

    /// <summary>
    /// One dance move: the state's name, the clip (motion) it plays and its speed at the default bpm.
    /// </summary>
    public class AniState
    {
        public string Name;
        public string Motion;
        public float Speed = 1f;
    }

    /// <summary>
    /// The animations the loader has loaded: clips by name, which style sets are there, and the
    /// dance moves with the guide's dance sequence.
    /// </summary>
    public static class AnimationLoader
    {
        public const string StartDance = "StartDance";
        public const string StarShow_Male_1 = "StarShow_Male_1";
        public const string StarShow_Male_2 = "StarShow_Male_2";
        public const string StarShow_Male_3 = "StarShow_Male_3";
        public const string StarShow_Female_1 = "StarShow_Female_1";
        public const string StarShow_Female_2 = "StarShow_Female_2";
        public const string StarShow_Female_3 = "StarShow_Female_3";

        public static bool BigMamaAniExist;
        public static bool CeremonyAniExist;
        public static bool GuideAniExist;
        public static bool StarShowAniExist;

        public static readonly Dictionary<string, AnimationClip> s_Clips = new Dictionary<string, AnimationClip>();
        public static readonly Dictionary<string, AniState> s_AniStates = new Dictionary<string, AniState>();
        public static List<string> DanceAniSequence;

        public static AnimationClip GetAnimationClip(string clipName)
        {
            AnimationClip clip;
            return s_Clips.TryGetValue(clipName, out clip) ? clip : null;
        }
    }
}
