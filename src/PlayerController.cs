using UnityEngine;

namespace SkeletonEditor
{
    /// <summary>
    /// Va en el conejo (el objeto mp_cm_warlock_01). Los demás scripts cuentan aquí los dragones
    /// eliminados y marcan la derrota.
    /// </summary>
    public class PlayerController : MonoBehaviour
    {
        public int contadorEnemigosEliminados;
        public bool perder;
    }
}
