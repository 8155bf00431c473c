using UnityEngine;
using System.Collections;

public class CommandSpawnCharacter : Command
{
    Characters.CharacterBehaviour characterToSpawn;

    public CommandSpawnCharacter(float _executeTime, Characters.CharacterBehaviour _characterToSpawn) : base(_executeTime)
    {
        characterToSpawn = _characterToSpawn;
    }

    public override void Execute()
    {
        if (characterToSpawn.MyCharacterEntity is Characters.EnemyEntity)
        {
            SoundManager.Instance.PlaySound("mch_fall2_sound", true);
        }

        characterToSpawn.StartSpawningState();

        characterToSpawn.StartCoroutine(SetExecuteTime());
    }

    IEnumerator SetExecuteTime()
    {
        // The animator only reports the spawn state after it has been stepped, so its length is
        // read one fixed step later. Until then executeTime keeps the value passed to the
        // constructor.
        yield return new WaitForFixedUpdate();

        //Aquí tengo errores derivados sobre todo de warnings de Unity  que avisan de que no puede resolver el tiempo de animación en una versión empaquetada del juego para CD, si no hago esto no termina de esperar a que la animación pase y el juego peta. XD
        executeTime = characterToSpawn.CharacterAnimator.GetCurrentAnimatorStateInfo(0).length;
    }

    public override void Revert()
    {
    }
}
