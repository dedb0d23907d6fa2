// Stand-in for the ExEvent event library: the dispatcher holds the subscribers of each event type, and Call runs them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ExEvent
{
    public class EventDispatcher : MonoBehaviour
    {
        public static EventDispatcher Instance;
        internal readonly Dictionary<Type, Action> handlers = new Dictionary<Type, Action>();

        public EventDispatcher()
        {
            Instance = this;
        }
    }

    public class GameEvent<T> where T : GameEvent<T>
    {
        public static void Subscribe(Action handler)
        {
            EventDispatcher.Instance.handlers.TryGetValue(typeof(T), out Action handlers);
            EventDispatcher.Instance.handlers[typeof(T)] = handlers + handler;
        }

        public static void Call()
        {
            if (EventDispatcher.Instance.handlers.TryGetValue(typeof(T), out Action handlers))
            {
                handlers();
            }
        }
    }
}
