// Stand-in for Unity's player loop, part of the Unity stand-in: time, coroutines and their yields, Invoke,
// asynchronous operations. Engine.RunFrame runs one frame; Engine.Reset starts a new, empty world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>One frame: Start of the scripts added since the last frame, the due Invokes, then each coroutine.</summary>
        public static void RunFrame(float seconds = 0.02f)
        {
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.unscaledTime += seconds;
            Time.time += Time.deltaTime;
            operations.ToList().ForEach(operation => operation.Tick());

            List<MonoBehaviour> waiting = starting.ToList();
            starting.Clear();
            foreach (MonoBehaviour script in waiting.Where(s => s != null))
            {
                // Only activeInHierarchy is checked, so a script with enabled false still gets
                // Start, unlike Unity, which waits until the script is enabled.
                if (script.gameObject.activeInHierarchy)
                {
                    Call(script, "Start");
                }
                else
                {
                    starting.Add(script);
                }
            }

            var due = invokes.Where(i => i.time <= Time.time).ToList();
            invokes.RemoveAll(i => i.time <= Time.time);
            due.Where(i => i.target != null).ToList().ForEach(i => Call(i.target, i.method));

            // No Update or LateUpdate runs on any script in this stub, unlike in Unity's frame.
            coroutines.ToList().ForEach(c => c.Step());
            coroutines.RemoveAll(c => c.done);
        }

        /// <summary>Destroys every object and drops what is pending, with game time running again.</summary>
        public static void Reset()
        {
            objects.ToList().ForEach(Object.Destroy);
            starting.Clear();
            coroutines.Clear();
            invokes.Clear();
            operations.Clear();
            Time.timeScale = 1f;
        }

        internal static void Call(Object target, string method, params object[] args)
        {
            var key = (target.GetType(), method, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo info))
            {
                for (Type type = key.Item1; info == null && type != null; type = type.BaseType)
                {
                    info = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                }
                methods[key] = info;
            }
            try
            {
                info?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    public class YieldInstruction
    {
        internal virtual bool keepWaiting => false;
    }

    /// <summary>
    /// Lets the coroutine go on at its next step, a frame later, unlike Unity, which resumes it at
    /// the end of the same frame.
    /// </summary>
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        readonly float until;
        /// <summary>
        /// Counts from construction, unlike Unity, which counts from when the instruction is
        /// yielded.
        /// </summary>
        public WaitForSeconds(float seconds) => until = Time.time + seconds;
        internal override bool keepWaiting => Time.time < until;
    }

    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        readonly float until;
        public WaitForSecondsRealtime(float seconds) => until = Time.unscaledTime + seconds;
        internal override bool keepWaiting => Time.unscaledTime < until;
    }

    /// <summary>Finishes after a number of frames, then runs what it loaded.</summary>
    public class AsyncOperation : YieldInstruction
    {
        readonly int frames;
        readonly Action onDone;
        int framesDone;

        internal AsyncOperation(int frames, Action onDone)
        {
            this.frames = frames;
            this.onDone = onDone;
            Engine.operations.Add(this);
        }

        public bool isDone => framesDone == frames;
        public float progress => isDone ? 1f : 0.9f * framesDone / frames;
        internal override bool keepWaiting => !isDone;

        internal void Tick()
        {
            if (++framesDone == frames)
            {
                Engine.operations.Remove(this);
                onDone?.Invoke();
            }
        }
    }

    /// <summary>Runs a routine a step a frame; a yielded IEnumerator runs nested, a yielded instruction is waited on.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal bool done;
        readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();
        object current;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            routines.Push(routine);
        }

        internal override bool keepWaiting => !done;

        internal void Step()
        {
            // Only a destroyed owner ends the routine; Unity also stops it when the owner's
            // GameObject is deactivated.
            done |= owner == null;
            if (done || current is YieldInstruction wait && wait.keepWaiting)
            {
                return;
            }
            try
            {
                while (!done && routines.Count > 0)
                {
                    if (!routines.Peek().MoveNext())
                    {
                        routines.Pop();
                        continue;
                    }
                    current = routines.Peek().Current;
                    if (current is not IEnumerator nested)
                    {
                        break;
                    }
                    routines.Push(nested);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                routines.Clear();
            }
            done |= routines.Count == 0;
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Frees nothing, unlike Unity, which unloads assets that are no longer referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation(1, null);
    }
}
