/*
 * Shakes the camera by moving its shake-parent child in local x and y for a set duration. Each
 * axis is a sum of three cosines at slightly randomized frequencies. The amplitude is scaled by
 * the screen-shake option and can optionally fall off quadratically to zero by the end. When the
 * shake finishes, x and y are set to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CommandScreenShake : Command
{
    CameraBehaviour cameraBehaviour;

    float duration;
    float amplitude;
    float frecuency;

    bool amplitudeDescendOverTime;

    /// <summary>
    /// This is the number of cosine terms per axis, and RandomCurve divides by it so the sum stays
    /// within plus or minus amplitude.
    /// </summary>
    const int cosComponentsCount = 3;

    float initialAmplitude;
    public CommandScreenShake(float _executeTime, float _duration, float _amplitude, float _frecuency, bool _amplitudeDescendOverTime, CameraBehaviour _cameraBehaviour) : base(_executeTime)
    {
        // The option is divided by 1.25, so an option value of 1.25 leaves the amplitude unchanged
        // and 2.5 doubles it.
        _amplitude *= Backend.IgnitedSteelOptions.GetScreenShake() / 1.25f;

        cameraBehaviour = _cameraBehaviour;
        // A copy is kept because the decay overwrites amplitude on every frame.
        initialAmplitude = _amplitude;
        amplitude = _amplitude;
        duration = _duration;
        frecuency = _frecuency;
        amplitudeDescendOverTime = _amplitudeDescendOverTime;
    }

    public override void Execute()
    {
        cameraBehaviour.StartCoroutine(Shake());
    }

    IEnumerator Shake()
    {
        // Only z is taken from this; at the end x and y return to 0, not to their values before
        // the shake.
        Vector3 originalPos = cameraBehaviour.cameraChildScreenShakeParent.transform.localPosition;

        float time = 0;


        // Each axis gets its own random set of frequencies, so x and y do not move in step.
        float[] xRandomFrecuencies = GetRandomFrecuencies(frecuency, cosComponentsCount);
        float[] yRandomFrecuencies = GetRandomFrecuencies(frecuency, cosComponentsCount);

        while (time < duration)
        {
            float XpositionRandomCurve = RandomCurve(time, cosComponentsCount, xRandomFrecuencies, amplitude);
            float YpositionRandomCurve = RandomCurve(time, cosComponentsCount, yRandomFrecuencies, amplitude);

            cameraBehaviour.cameraChildScreenShakeParent.transform.localPosition = new Vector3(XpositionRandomCurve,
                                                                                    YpositionRandomCurve,
                                                                                    originalPos.z);

            if (amplitudeDescendOverTime)
            {
                // This gives amplitude = A·(1 − t²/d²); for example, with A = 1 and d = 2, t = 1
                // gives 0.75, and the value reaches 0 at t = d. The result applies from the next
                // frame.
                amplitude = -(initialAmplitude / (duration * duration)) * (time * time) + initialAmplitude;
            }

            time += Time.deltaTime;

            yield return new WaitForEndOfFrame();
        }
        cameraBehaviour.cameraChildScreenShakeParent.transform.localPosition = new Vector3(0, 0, originalPos.z);
    }

    /// <summary>
    /// Divide el sumatorio por el número de cosenos que compones el sumatorios. Es decir si hay tres componentes, divido entre tres
    /// </summary>
    float RandomCurve(float _time, int _cosComponentsCount, float[] _frecuencies, float _amplitude)
    {
        // Each cosine lies in [−1, 1], so n terms scaled by amplitude/n stay within plus or minus
        // amplitude; at time 0 every cosine equals 1, so the shake starts at +amplitude on both
        // axes.
        float positionValue = 0;

        for (int i = 0; i < _cosComponentsCount; i++)
        {
            positionValue += Mathf.Cos(_time * _frecuencies[i]);
        }

        positionValue *= _amplitude / _cosComponentsCount;
        return positionValue;
    }

    float[] GetRandomFrecuencies(float _frecuency, int _cosComponentsCount)
    {
        float[] frecuencies = new float[_cosComponentsCount];

        for (int i = 0; i < _cosComponentsCount; i++)
        {
            // Unity's float Random.Range includes both ends, so for a base of 20 each frequency
            // lies between 20 and 26.
            frecuencies[i] = _frecuency * Random.Range(1f, 1.3f);
        }
        return frecuencies;
    }

    public override void Revert()
    {
    }
}
