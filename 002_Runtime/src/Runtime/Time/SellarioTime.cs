using BraraVio.Unity.Runtime.Utils;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace BraraVio.Unity.Runtime.Time
{
    public static class SellarioTime
    {
        private static SellarioTimeHelper _helper;

        /// <summary>
        /// The requested scale is kept apart from UnityEngine.Time.timeScale so it can be restored
        /// after a pause or freeze sets Unity's value to 0.
        /// </summary>
        private static float _timeScale;
        private static bool _isPaused;
        private static bool _isFreezing;
        private static Coroutine _freezingRoutine;
        
        // Initializes our SellarioTime singleton when the game starts,
        [RuntimeInitializeOnLoadMethod]
        private static void OnRuntimeMethodLoad()
        {
            Debug.LogWarning("[SellarioTime::OnRuntimeMethodLoad] Initializing SellarioTime!");
            
            _timeScale = 1.0f;
            _isPaused = false;

            // In this class the helper is used only to run and stop the freeze coroutine.
            _helper = SellarioGameObject.Instantiate<SellarioTimeHelper>("[SELLARIO] SellarioTime Helper");
        }

        /// <summary>
        /// Sets the simulation time scale.
        /// </summary>
        public static float timeScale
        {
            // While paused or frozen the new value is only stored; it takes effect on resume.
            set
            {
                _timeScale = value;

                // Only update the timeScale if we are not suspended
                if (!_isPaused && !_isFreezing)
                    UnityEngine.Time.timeScale = _timeScale;
            }
            get => _timeScale;
        }

        /// <summary>
        /// Gets the scaled delta time, with pause applied.
        /// </summary>
        public static float deltaTime
        {
            get
            {
                // Zero comes straight from the flags rather than from Unity's scaled delta.
                if (_isPaused || _isFreezing)
                    return 0;

                return UnityEngine.Time.deltaTime;
            }
        }

        /// <summary>
        /// Gets the unscaled delta time, with freezing applied.
        /// </summary>
        public static float unscaledDeltaTime
        {
            get
            {
                // Pause leaves this value running; only a freeze zeroes it.
                if (_isFreezing)
                    return 0;

                return UnityEngine.Time.unscaledDeltaTime;
            }
        }

        /// <summary>
        /// Clampes a delta time value to approximately 60 FPS if it dips below that framerate.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static float FramerateClamped(float dt) => Mathf.Min(0.016f, dt);

        /// <summary>
        /// Sets the game's paused state by suspending the Unity timeScale.
        /// </summary>
        /// <param name="paused"></param>
        public static void SetPaused(bool paused)
        {
            // Repeating the current state returns early, so unpausing twice does not rewrite
            // Unity's scale.
            if (paused == _isPaused)
                return;

            _isPaused = paused;

            if (_isPaused)
                UnityEngine.Time.timeScale = 0;
            else
                UnityEngine.Time.timeScale = _timeScale;
        }

        /// <summary>
        /// Whether or not the game is paused.
        /// </summary>
        /// <returns></returns>
        public static bool IsPaused()
        {
            return _isPaused;
        }

        /// <summary>
        /// Stops the game freeze, if the game was frozen.
        /// </summary>
        public static void Unfreeze()
        {
            if (_isFreezing)
            {
                _helper.StopCoroutine(_freezingRoutine);
                if (!_isPaused)
                    UnityEngine.Time.timeScale = _timeScale;
            }
            _isFreezing = false;
        }

        /// <summary>
        /// Freezes the entire game for the given amount of seconds, without consideration for _timeScale.
        /// </summary>
        /// <param name="ms">How long to freeze the game for.</param>
        public static Coroutine Freeze(float ms)
        {
            // A new freeze restarts the countdown from the full duration instead of adding to what
            // remains.
            if (_isFreezing)
                _helper.StopCoroutine(_freezingRoutine);
            _freezingRoutine = _helper.StartCoroutine(FreezeRoutine(ms));
            return _freezingRoutine;
        }

        private static IEnumerator FreezeRoutine(float ms)
        {
            var countdown = ms;
            var wait = new WaitForEndOfFrame();
            
            // The countdown does not start while paused, and time spent paused is never
            // subtracted. For example, Freeze(0.5) at 60 fps lasts about 30 unpaused frames.
            while (_isPaused)
                yield return wait;
            _isFreezing = true;
            while (countdown > 0)
            {
                if (!_isFreezing) yield break;
                if (!_isPaused)
                {
                    // Set every frame, so a write by SetPaused(false) during the freeze is
                    // overridden on the next frame.
                    UnityEngine.Time.timeScale = 0;
                    yield return wait;
                    countdown -= UnityEngine.Time.unscaledDeltaTime;
                    continue;
                }

                yield return wait;
            }

            // After the countdown, this waits out any pause so the 0 scale set by the pause is not
            // overwritten.
            while (_isPaused)
            {
                if (!_isFreezing) yield break;
                yield return wait;
            }

            UnityEngine.Time.timeScale = _timeScale;
            _isFreezing = false;
        }
    }
}
