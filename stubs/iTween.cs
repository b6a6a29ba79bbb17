// Stand-in for the iTween tweening library: MoveTo moves an object along a path of nodes or toward
// x/y/z over the frames (linear or easeInOutSine), loops or calls oncomplete at the end; iTweenPath
// holds named paths of nodes that the scene gives.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, loop, pingPong }
    public enum EaseType { linear, easeInOutSine }

    Vector3[] nodes;
    bool islocal, back;
    float time, elapsed;
    EaseType easetype;
    LoopType looptype;
    string oncomplete;
    GameObject oncompletetarget;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    /// <summary>A new move replaces the one the object already has.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        foreach (iTween old in target.GetComponents<iTween>()) DestroyImmediate(old);
        iTween t = target.AddComponent<iTween>();
        t.islocal = args["islocal"] is bool b && b;
        Vector3 from = t.islocal ? target.transform.localPosition : target.transform.position;
        // The nodes are joined by straight segments that start at the first node, while iTween
        // curves through them and by default first moves there from the current position.
        if (args["path"] is Vector3[] path) t.nodes = path;
        else
        {
            Vector3 to = from;
            if (args.ContainsKey("x")) to.x = System.Convert.ToSingle(args["x"]);
            if (args.ContainsKey("y")) to.y = System.Convert.ToSingle(args["y"]);
            if (args.ContainsKey("z")) to.z = System.Convert.ToSingle(args["z"]);
            t.nodes = new Vector3[] { from, to };
        }
        t.time = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1;
        // A missing easetype gives linear here; iTween's default is easeOutExpo.
        t.easetype = args["easetype"] is EaseType e ? e : EaseType.linear;
        t.looptype = args["looptype"] is LoopType l ? l : LoopType.none;
        t.oncomplete = args["oncomplete"] as string;
        t.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float f = Mathf.Clamp01(elapsed / time);
        Place(back ? 1 - f : f);
        if (f < 1) return;
        if (looptype == LoopType.none)
        {
            Destroy(this);
            if (oncomplete != null) oncompletetarget.SendMessage(oncomplete, null, SendMessageOptions.DontRequireReceiver);
            return;
        }
        elapsed = 0;
        if (looptype == LoopType.pingPong) back = !back;
    }

    /// <summary>Puts the object at fraction f of the polyline through the nodes.</summary>
    void Place(float f)
    {
        if (easetype == EaseType.easeInOutSine) f = -0.5f * (Mathf.Cos(Mathf.PI * f) - 1);
        float total = 0;
        for (int i = 1; i < nodes.Length; i++) total += Vector3.Distance(nodes[i - 1], nodes[i]);
        float left = f * total;
        Vector3 p = nodes[0];
        for (int i = 1; i < nodes.Length; i++)
        {
            float seg = Vector3.Distance(nodes[i - 1], nodes[i]);
            p = nodes[i];
            if (left <= seg) { p = seg > 0 ? Vector3.Lerp(nodes[i - 1], nodes[i], left / seg) : nodes[i]; break; }
            left -= seg;
        }
        if (islocal) transform.localPosition = p;
        else transform.position = p;
    }
}

public class iTweenPath : MonoBehaviour
{
    static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();
    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    void Awake() { paths[pathName.ToLower()] = this; }

    public static Vector3[] GetPath(string requestedName)
    {
        iTweenPath p;
        if (paths.TryGetValue(requestedName.ToLower(), out p) && p) return p.nodes.ToArray();
        Debug.Log("iTweenPath: no path named " + requestedName);
        return null;
    }
}
