/*
 * Adjusts result and info panel UI once, at the end of the first frame. In the free-to-play build
 * it leaves everything as laid out. Otherwise it swaps in the full-version panel and restart
 * button sprites, shifts the skull and star counters sideways, and moves the restart and infinity
 * elements to a fixed position. Each optional reference is null-checked, so the component can sit
 * on screens that have only some of these elements.
 */
using System.Collections;
using UnityEngine;

public class FreeAndFullVer : MonoBehaviour
{
    public UISprite infoPanelSprite;
    public UISprite resFailed;
    public UISprite resFinish;
    public UISprite resPause;
    public Transform skulls;
    public Transform stars;
    public Transform restarts;
    public Transform infinityRes;
    public Transform partiSkulls;
    public Transform partiRestart;

    private IEnumerator Start()
    {
        // Waiting here delays both the build check and every UI change until the first frame has
        // finished.
        yield return new WaitForEndOfFrame();

        if (Game_Manager.isFreeToPlayEnabled())
        {
            yield break;
        }
        else
        {
            if (this.infoPanelSprite)
            {
                this.infoPanelSprite.spriteName = "Panel_Info_02";
                // The three restart button sprites change only when the info panel sprite is
                // assigned.
                if (this.resFailed)
                {
                    this.resFailed.spriteName = "BtnDown_Restart2Full";
                }
                if (this.resFinish)
                {
                    this.resFinish.spriteName = "BtnDown_RestartFull";
                }
                if (this.resPause)
                {
                    this.resPause.spriteName = "BtnDown_RestartFull";
                }
            }
            if (this.skulls && this.partiSkulls)
            {
                // The skulls move to x = -45. partiSkulls moves to x = -70, 25 units further left,
                // and takes the skulls' y and z rather than its own.
                this.skulls.localPosition = new Vector3(-45f, this.skulls.localPosition.y, this.skulls.localPosition.z);
                this.partiSkulls.localPosition = new Vector3(-70f, this.skulls.localPosition.y, this.skulls.localPosition.z);
            }
            if (this.stars)
            {
                this.stars.localPosition = new Vector3(50f, this.stars.localPosition.y, this.stars.localPosition.z);
            }
            if (this.restarts)
            {
                // Vector3.up * 100 replaces the whole local position with (0, 100, 0), dropping
                // the old x and z. partiRestart must be assigned whenever restarts is, because
                // only restarts is checked.
                this.restarts.localPosition = Vector3.up * 100;
                this.partiRestart.localPosition = Vector3.up * 100;
            }
            if (this.infinityRes)
            {
                this.infinityRes.localPosition = Vector3.up * 100;
            }
        }
    }
}
