/*
 * Spawns firework effects at random points in a zone widget. OnShow restarts an endless spawning
 * coroutine and OnHide stops it; only one coroutine runs at a time because each start first stops
 * the previous one.
 */
using System.Collections;
using UnityEngine;

public class GameOverDialogFX : MonoBehaviour
{
    public GameObject FireworkFXPrefab;

    public UIWidget firewrokFXZone;

    public UIWidget topLevelMc;

    private Coroutine mCurrentCoroutine;

    public void OnShow()
    {
        if (mCurrentCoroutine != null)
        {
            StopCoroutine(mCurrentCoroutine);
            mCurrentCoroutine = null;
        }

        mCurrentCoroutine = StartCoroutine(StartShowFX());
    }

    public void OnHide()
    {
        if (mCurrentCoroutine != null)
        {
            StopCoroutine(mCurrentCoroutine);
            mCurrentCoroutine = null;
        }
    }

    private IEnumerator StartShowFX()
    {
        while (true)
        {
            // Random.Range with int arguments excludes the upper bound, so each burst has 1 or 2
            // fireworks, followed by a pause of 0.5 to 2 s.
            int _fireWorkFxNum = Random.Range(1, 3);
            for (int i = 0; i < _fireWorkFxNum; i++)
            {
                DoCreateFireworkFXAtRandomPos();
            }

            yield return new WaitForSeconds(Random.Range(0.5f, 2.0f));
        }
    }

    private void DoCreateFireworkFXAtRandomPos()
    {
        GameObject _fireworkFx = Instantiate(FireworkFXPrefab);

        CEGenerate.AddChild(firewrokFXZone, _fireworkFx);

        _fireworkFx.transform.localPosition = GetRandomPosInZone();

        RenderQueueModifier _mdfCom = _fireworkFx.GetComponent<RenderQueueModifier>();

        _mdfCom.m_target = topLevelMc;
    }

    private Vector3 GetRandomPosInZone()
    {
        Vector2 _size = firewrokFXZone.localSize;
        Vector3 _pos = new Vector3();
        // The float Range includes both ends; for example, a 400×300 zone gives x in [0,400] and y
        // in [0,300] relative to the zone's local origin.
        _pos.x = Random.Range(0,_size.x);
        _pos.y = Random.Range(0, _size.y);
        _pos.z = 0;

        return _pos;
    }
}
