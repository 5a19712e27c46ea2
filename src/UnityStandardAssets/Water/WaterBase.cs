/*
 * The water component that Displace and GerstnerDisplace require on their object.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    public class WaterBase : MonoBehaviour
    {
    }
}
