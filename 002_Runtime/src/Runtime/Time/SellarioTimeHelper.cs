/*
 * Scene-persistent MonoBehaviour; coroutines started on it survive scene loads.
 */
using UnityEngine;

namespace BraraVio.Unity.Runtime.Time
{
    public class SellarioTimeHelper : MonoBehaviour
    {
        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }
    }
}
