using UnityEngine;

public class EnemyWeightsDecisionPoints
{
    public IDamageable thisWeightsObjective;

    public float totalWeight;
    float weightPerTile = 1.5f;
    float weightPerCharacter = 5;
    float weightPerLifePoint = 0.5f;

    public EnemyWeightsDecisionPoints(int _numberOfTiles, int _numberOfCharactes, int _numberOfPointsLife, IDamageable currObjective)
    {
        //Obtengo el valor total dependiendo del número de factores...
        //Es ponderado en función del número de tiles hasta el objetivo, el número de personajes y los puntos de vida.
        totalWeight = Mathf.Pow(weightPerTile, _numberOfTiles) + ((3 * weightPerCharacter) - (_numberOfCharactes * weightPerCharacter)) + (_numberOfPointsLife * weightPerLifePoint);

        //En caso de que todo se alinee y el valor sea muy bajo le doy un valor mínimo por si en algún momento alguna lógica no lo detecta como válido este vuelve a ser factor en la ruleta.
        if (totalWeight <= 0)
        {
            // Example: 4 tiles, 1 character and 10 life give 1.5^4 + (15 - 5) + 5 = 20.06. The
            // floor keeps weights positive, because GetObjective divides by them.
            totalWeight = 0.1f;
        }

        thisWeightsObjective = currObjective;

        //Forzado de random en caso de que sea una mecha y esté overheateada, sólo en el caso de que sea una mecha claro está.
        var myMechRef = currObjective as Characters.Mechas.MechaBehaviour;
        if (myMechRef is Characters.Mechas.MechaBehaviour myMe && myMe.MyMechaEntity.IsOverheated)
        {
            // An overheated mecha gets a weight under 0.1, which makes it the likeliest roulette
            // pick.
            totalWeight = Random.Range(0.001f, 0.09f);
        }
    }
}
