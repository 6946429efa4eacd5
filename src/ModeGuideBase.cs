/*
 * Maps each SongMode to a guide descriptor that tells callers whether to load the NPC guide and
 * the guide music, which guide UI flag to open, and which song mode the guide belongs to. Callers
 * ask ModeGuideFactory.Create for a mode. The factory looks the mode up in a table of creation
 * callbacks that it builds once, on first use, and calls the matching one. The five concrete guide
 * classes only return constant answers.
 */
using System;
using PrideLor.Client.Common;
using System.Collections.Generic;

/// <summary>
/// Per-mode guide settings; each subclass answers with fixed values and keeps no state.
/// </summary>
public abstract class ModeGuideBase
{
    public abstract Boolean NeedLoadNPCGuide();

    public abstract UIFlag GuideUIFlag();

    public abstract Boolean NeedLoadGuideMusic();

    public abstract SongMode GuideSongMode();
}

public class ModeGuideFactory
{
    /// <summary>
    /// Starts null and is filled by InstanceCBDic on its first read; later reads reuse the same
    /// table.
    /// </summary>
    static private Dictionary<SongMode, CallbackReturn<ModeGuideBase>> m_InstanceCB = null;
    static private Dictionary<SongMode, CallbackReturn<ModeGuideBase>> InstanceCBDic
    {
        get
        {
            // The table is built only once, so registering a new mode means adding an entry here
            // and writing a matching ModeGuideBase subclass.
            if (m_InstanceCB == null)
            {
                m_InstanceCB = new Dictionary<SongMode, CallbackReturn<ModeGuideBase>>();

                // Each entry stores the creation callback for one guide type, so each call to
                // Create invokes the callback again rather than returning a stored guide object.
                m_InstanceCB.Add(SongMode.Tradition, CreateInstance<TranditionGuide>.Create);
                m_InstanceCB.Add(SongMode.Audition, CreateInstance<AudtionGuide>.Create);
                m_InstanceCB.Add(SongMode.Osu, CreateInstance<OsuGuide>.Create);
                m_InstanceCB.Add(SongMode.SuperOsu, CreateInstance<SuperOsuGuide>.Create);
                m_InstanceCB.Add(SongMode.Rhythm, CreateInstance<RhythmGuide>.Create);
            }

            return m_InstanceCB;
        }
    }

    /// <summary>
    /// Returns null for any mode with no entry or a null callback; for example, a mode outside the
    /// five registered here yields null, so callers must check the result.
    /// </summary>
    static public ModeGuideBase Create(SongMode mode)
    {
        if (InstanceCBDic != null && InstanceCBDic.ContainsKey(mode))
        {
            CallbackReturn<ModeGuideBase> _SongCB = InstanceCBDic[mode];
            if (_SongCB != null)
            {
                return _SongCB();
            }
        }
        return null;
    }
}

/// <summary>
/// Tradition is one of two guides that load both the NPC guide and the guide music; Osu is the
/// other.
/// </summary>
public class TranditionGuide : ModeGuideBase
{
    public override Boolean NeedLoadNPCGuide()
    {
        return true;
    }

    public override UIFlag GuideUIFlag()
    {
        return UIFlag.ui_guide;
    }

    public override Boolean NeedLoadGuideMusic()
    {
        return true;
    }

    public override SongMode GuideSongMode()
    {
        return SongMode.Tradition;
    }
}

/// <summary>
/// Audition, like SuperOsu and Rhythm, skips the NPC guide and the guide music and differs only in
/// its UI flag and mode.
/// </summary>
public class AudtionGuide : ModeGuideBase
{
    public override Boolean NeedLoadNPCGuide()
    {
        return false;
    }

    public override UIFlag GuideUIFlag()
    {
        return UIFlag.ui_guideaudition;
    }

    public override Boolean NeedLoadGuideMusic()
    {
        return false;
    }

    public override SongMode GuideSongMode()
    {
        return SongMode.Audition;
    }
}

public class OsuGuide : ModeGuideBase
{
    public override Boolean NeedLoadNPCGuide()
    {
        return true;
    }

    public override UIFlag GuideUIFlag()
    {
        return UIFlag.ui_guideosu;
    }

    public override Boolean NeedLoadGuideMusic()
    {
        return true;
    }

    public override SongMode GuideSongMode()
    {
        return SongMode.Osu;
    }
}

public class SuperOsuGuide : ModeGuideBase
{
    public override Boolean NeedLoadNPCGuide()
    {
        return false;
    }

    public override UIFlag GuideUIFlag()
    {
        return UIFlag.ui_guidesuperosu;
    }

    public override Boolean NeedLoadGuideMusic()
    {
        return false;
    }

    public override SongMode GuideSongMode()
    {
        return SongMode.SuperOsu;
    }
}

public class RhythmGuide : ModeGuideBase
{
    public override Boolean NeedLoadNPCGuide()
    {
        return false;
    }

    public override UIFlag GuideUIFlag()
    {
        return UIFlag.ui_guiderhythm;
    }

    public override Boolean NeedLoadGuideMusic()
    {
        return false;
    }

    public override SongMode GuideSongMode()
    {
        return SongMode.Rhythm;
    }
}
