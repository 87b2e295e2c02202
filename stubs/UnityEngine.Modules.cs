// A plain stand-in for Unity's AI, UI and scene modules.
using System;
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 destination;

        public void SetDestination(Vector3 target) => destination = target;

        /// <summary>
        /// Moves in a straight line with no path finding or obstacle avoidance, unlike Unity's
        /// NavMeshAgent.
        /// </summary>
        void Update()
        {
            Vector3 way = destination - transform.position;
            transform.position += way.normalized * Math.Min(speed * Time.deltaTime, way.magnitude);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        public float maxValue, value;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static List<Action> scenes = new();

        public static void LoadScene(int sceneBuildIndex) => Engine.loading = scenes[sceneBuildIndex];
    }
}
