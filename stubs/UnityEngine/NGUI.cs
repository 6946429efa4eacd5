// Stand-in for the NGUI widget kit, iTween and PlayMaker, on the engine stand-in. Widgets keep what
// is set on them (nothing is drawn); grids lay out their children; tweens jump to their end values
// on the next frame; state machines keep the events sent to them (their graphs are assets).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    [SerializeField]
    private Color mColor = Color.white;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public Transform cachedTransform
    {
        get { return transform; }
    }
}

public class UIFont : MonoBehaviour
{
    [SerializeField]
    private int mSize = 20;

    public int size
    {
        get { return mSize; }
        set { mSize = value; }
    }
}

public class UILabel : UIWidget
{
    [SerializeField]
    private string mText = string.Empty;
    [SerializeField]
    private UIFont mFont;

    public string text
    {
        get { return mText; }
        set { mText = value ?? string.Empty; }
    }

    public UIFont font
    {
        get { return mFont; }
        set { mFont = value; }
    }
}

public class UIAtlas : MonoBehaviour
{
    [Serializable]
    public class Sprite
    {
        public string name;
        public Rect outer;
    }

    [SerializeField]
    private List<Sprite> mSprites = new List<Sprite>();

    public List<Sprite> spriteList
    {
        get { return mSprites; }
    }

    public Sprite GetSprite(string spriteName)
    {
        return mSprites.Find(s => s.name == spriteName);
    }
}

public class UISprite : UIWidget
{
    [SerializeField]
    private UIAtlas mAtlas;
    [SerializeField]
    private string mSpriteName = string.Empty;

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { mAtlas = value; }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }
}

public class UITexture : UIWidget
{
    [SerializeField]
    private Texture mTexture;

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }
}

/// <summary>A button whose sprite follows its state; a disabled one takes no clicks.</summary>
public class UIImageButton : MonoBehaviour
{
    public UISprite target;
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;

    [SerializeField]
    private bool mEnabled = true;

    public bool isEnabled
    {
        get { return mEnabled; }
        set
        {
            mEnabled = value;
            string sprite = value ? normalSprite : disabledSprite;
            if (target != null && !string.IsNullOrEmpty(sprite))
            {
                target.spriteName = sprite;
            }
        }
    }
}

public class UIPanel : MonoBehaviour
{
}

/// <summary>A scrolled panel: moving it moves its content.</summary>
public class UIDraggablePanel : MonoBehaviour
{
    public Transform cachedTransform
    {
        get { return transform; }
    }

    public void MoveRelative(Vector3 relative, bool instant)
    {
        transform.localPosition += relative;
    }

    /// <summary>Nothing is measured here, so the content is never out of bounds.</summary>
    public bool RestrictWithinBounds(bool instant)
    {
        return false;
    }
}

/// <summary>Lays out its children in cells, line by line; inactive children are skipped.</summary>
public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;

    public void Reposition()
    {
        int x = 0;
        int y = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (!t.gameObject.activeSelf && hideInactive)
            {
                continue;
            }
            float depth = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal ?
                new Vector3(cellWidth * x, -cellHeight * y, depth) :
                new Vector3(cellWidth * y, -cellHeight * x, depth);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
    }
}

public static class NGUITools
{
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
        {
            T found = t.GetComponent<T>();
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}

/// <summary>Tweens: each reaches its end value on the next frame, then sends its oncomplete.</summary>
public class iTween
{
    public enum EaseType
    {
        linear,
        easeInOutQuad,
    }

    private static readonly List<iTween> s_Running = new List<iTween>();

    private GameObject m_Target;
    private string m_Type;
    private Hashtable m_Args;

    public static void MoveTo(GameObject target, Hashtable args)
    {
        s_Running.Add(new iTween { m_Target = target, m_Type = "move", m_Args = args });
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        s_Running.Add(new iTween { m_Target = target, m_Type = "scale", m_Args = args });
    }

    public static void Stop(GameObject target, string type)
    {
        s_Running.RemoveAll(t => t.m_Target == target && t.m_Type == type);
    }

    internal static void Step()
    {
        iTween[] running = s_Running.ToArray();
        s_Running.Clear();
        foreach (iTween tween in running)
        {
            if (tween.m_Target == null)
            {
                continue;
            }
            Hashtable args = tween.m_Args;
            Transform t = tween.m_Target.transform;
            if (tween.m_Type == "scale")
            {
                t.localScale = (Vector3)args["scale"];
            }
            else if (args.ContainsKey("islocal") && (bool)args["islocal"])
            {
                t.localPosition = (Vector3)args["position"];
            }
            else
            {
                t.position = (Vector3)args["position"];
            }
            if (args.ContainsKey("oncomplete"))
            {
                GameObject receiver = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : tween.m_Target;
                receiver.SendMessage((string)args["oncomplete"], args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}

/// <summary>A PlayMaker state machine: it keeps the events sent to it, in order.</summary>
public class PlayMakerFSM : MonoBehaviour
{
    public class FsmRuntime
    {
        internal readonly List<string> m_Events = new List<string>();

        public void Event(string eventName)
        {
            m_Events.Add(eventName);
        }
    }

    [SerializeField]
    private string m_FsmName = "FSM";

    private readonly FsmRuntime m_Fsm = new FsmRuntime();

    public string FsmName
    {
        get { return m_FsmName; }
        set { m_FsmName = value; }
    }

    public FsmRuntime Fsm
    {
        get { return m_Fsm; }
    }

    public IList<string> ReceivedEvents
    {
        get { return m_Fsm.m_Events.AsReadOnly(); }
    }

    public void SendEvent(string eventName)
    {
        m_Fsm.Event(eventName);
    }
}
