using UnityEngine;

namespace SceneMoudle
{
    /// <summary>
    /// Reports the progress of one asynchronous scene load.
    /// </summary>
    public class SceneLoader
    {
        private AsyncOperation _operation;

        public SceneLoader(AsyncOperation operation)
        {
            _operation = operation;
        }

        /// <summary>
        /// The load's progress, 0 to 1.
        /// </summary>
        public float CurProcess
        {
            get { return _operation.progress; }
        }

        public bool IsLoadComplete
        {
            get { return _operation.isDone; }
        }
    }
}
