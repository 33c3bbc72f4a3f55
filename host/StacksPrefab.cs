using UnityEngine;

public static partial class GameScene
{
    static GameObject StacksPrefab(GameObject menuBar, GameObject popup, GameObject messageBox, GameObject fireworks)
    {
        return Prefab<BuccaneerGame>("BuccaneerGame").gameObject;
    }
}
