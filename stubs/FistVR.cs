// Stand-in for the game's FistVR types that the mod uses; the game itself is not rebuilt.
using UnityEngine;

namespace FistVR
{
    public class FVRInteractiveObject : MonoBehaviour
    {
        // The game's hand calls this every frame while it holds the object.
        public virtual void UpdateInteraction(FVRViveHand hand)
        {
        }
    }

    public class FVRViveHand : MonoBehaviour
    {
    }
}
