/*
 * Two mech death timing constants; the damage time of 1.3 comes before mesh deactivation at 2.2.
 */
using UnityEngine;

public class TimeConstant
{
    public const float mechDeathTimeTillMeshDeactivation = 2.2f;
    public const float mechDeathTimeTillDamage = 1.3f;
}
