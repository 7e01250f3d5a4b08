// Stand-in for Unity's own part: loads a scene's objects, then runs the frames. Time goes in fixed
// 0.02 s steps scaled by Time.timeScale; each step runs Start, FixedUpdate and Update on enabled
// behaviours of active objects, then the due coroutines, Invoke calls and delayed Destroys.
// There is no physics: trigger, collision and UI button messages come from the host's SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class Engine
    {
        public const float step = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool loading;
        static double now;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double at, string name)> routines = new List<(MonoBehaviour, IEnumerator, double, string)>();
        static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(Object target, double at)> destroys = new List<(Object, double)>();

        // Builds a scene as the inspector holds it: no Awake or OnEnable runs until it is all there.
        public static void Load(Action build)
        {
            loading = true;
            try { build(); }
            finally { loading = false; }
            foreach (GameObject o in objects.ToList())
                if (o.transform.parent == null && o.activeSelf) o.activate();
        }

        public static void Unload()
        {
            foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToList()) o.destroy();
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            destroys.Clear();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0; i--) Step();
        }

        public static void Step()
        {
            Time.deltaTime = step * Time.timeScale;
            now += Time.deltaTime;
            List<MonoBehaviour> running = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.behaviours).Where(b => b.enabled).ToList();
            foreach (MonoBehaviour b in running.Where(b => !b.started)) { b.started = true; b.call("Start"); }
            foreach (MonoBehaviour b in running.Where(b => b.enabled && b != null)) b.call("FixedUpdate");
            foreach (MonoBehaviour b in running.Where(b => b.enabled && b != null)) b.call("Update");
            foreach (var r in routines.Where(r => due(r.at)).ToList())
            {
                routines.Remove(r);
                if (r.owner != null && r.owner.gameObject.activeInHierarchy) startRoutine(r.owner, r.routine, r.name);
            }
            foreach (var i in invokes.Where(i => due(i.at)).ToList())
            {
                invokes.Remove(i);
                if (i.owner != null) i.owner.call(i.method);
            }
            foreach (var d in destroys.Where(d => due(d.at)).ToList())
            {
                destroys.Remove(d);
                destroy(d.target);
            }
        }

        static bool due(double at) => now + 1e-4 >= at;

        // Runs the routine up to its next yield, as StartCoroutine and each resumption do. A routine
        // started by its method's name keeps it, so StopCoroutine with that name can stop it.
        internal static void startRoutine(MonoBehaviour owner, IEnumerator routine, string name = null)
        {
            if (!routine.MoveNext()) return;
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
            routines.Add((owner, routine, now + wait, name));
        }

        internal static void stopRoutines(MonoBehaviour owner, string name) => routines.RemoveAll(r => r.owner == owner && r.name == name);

        internal static void invokeAfter(MonoBehaviour owner, string method, float time) => invokes.Add((owner, method, now + time));

        internal static void destroyAfter(Object target, float time)
        {
            if (time <= 0f) destroy(target);
            else destroys.Add((target, now + time));
        }

        static void destroy(Object target)
        {
            if (target is GameObject g) g.destroy();
            else if (target is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; }
        }
    }
}
