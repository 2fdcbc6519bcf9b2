// Stand-in for the iTween library: a named timer on the target that sends "oncomplete" to
// "oncompletetarget" after "time" seconds unless StopByName stops it first.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    string tweenName, oncomplete;
    float time, elapsed;
    GameObject oncompletetarget;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        // Nothing is moved here, unlike iTween's MoveTo, which animates the target; only the timer
        // and its callback remain.
        iTween tween = target.AddComponent<iTween>();
        tween.tweenName = (string)args["name"];
        tween.time = System.Convert.ToSingle(args["time"]);
        tween.oncomplete = (string)args["oncomplete"];
        tween.oncompletetarget = (GameObject)args["oncompletetarget"];
    }

    public static void StopByName(GameObject target, string name)
    {
        foreach (iTween tween in target.components.OfType<iTween>().Where(t => t.tweenName == name))
        {
            tween.oncomplete = null;
            Destroy(tween);
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < time - 0.001f) return;
        Destroy(this);
        if (oncomplete != null) oncompletetarget.SendMessage(oncomplete);
    }
}
