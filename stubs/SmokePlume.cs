// Stand-in for the PigeonCoopToolkit trail renderer (SmokePlume): plain, only the fields that the
// scripts set; it draws nothing.
using UnityEngine;

namespace PigeonCoopToolkit.Effects.Trails
{
    public class TrailData
    {
        public Material TrailMaterial;
    }

    public class SmokePlume : MonoBehaviour
    {
        public TrailData TrailData = new TrailData();
        public float RandomForceScale;
        public Vector3 ConstantForce;
    }
}
