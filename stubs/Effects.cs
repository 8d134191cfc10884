// Stand-in for Effects, the renderer component of a visual-effects asset that Effects2-Effects9 find
// in their parent. It draws nothing: each trigger logs the effect, its variant or flag, and where.
using UnityEngine;

public class Effects : MonoBehaviour
{
    void Log(string effect, Vector3 position) => Debug.Log(effect + " at " + position);

    public void TriggerLightning(Vector3 position) => Log("Lightning", position);
    public void TriggerElectric(Vector3 position) => Log("Electric", position);
    public void TriggerShield(Vector3 position) => Log("Shield", position);
    public void TriggerBubble(Vector3 position) => Log("Bubble", position);
    public void TriggerSlash(int variant, Vector3 position) => Log("Slash " + variant, position);
    public void TriggerClaw(bool flag, Vector3 position) => Log("Claw " + flag, position);
    public void TriggerSplatterBlood(Vector3 position) => Log("SplatterBlood", position);
    public void TriggerSparks(Vector3 position) => Log("Sparks", position);
    public void TriggerConsume(int variant, Vector3 position) => Log("Consume " + variant, position);
    public void TriggerPoison(Vector3 position) => Log("Poison", position);
    public void TriggerDark(Vector3 position) => Log("Dark", position);
    public void TriggerFire(Vector3 position) => Log("Fire", position);
    public void TriggerEarth(Vector3 position) => Log("Earth", position);
    public void TriggerIce(Vector3 position) => Log("Ice", position);
    public void TriggerWater(Vector3 position) => Log("Water", position);
    public void TriggerHeal(bool flag, Vector3 position) => Log("Heal " + flag, position);
    public void TriggerWarp(Vector3 position) => Log("Warp", position);
    public void TriggerExplode(int variant, Vector3 position) => Log("Explode " + variant, position);
}
