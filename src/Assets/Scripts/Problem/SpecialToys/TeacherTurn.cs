/*
 * Endless loop started in Start: every 2 s it flips num, shows Yin, turns MuscleMen and WeakMen to
 * 180 or 0 degrees around y, and hides Yin 0.5 s later, so each cycle takes about 2.5 s.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TeacherTurn : BaseProp
{
    private WaitForSeconds wait;
 
    private int num;
    protected override void Start()
    {
        base.Start();
        wait = new WaitForSeconds(2);
        StartCoroutine(Turn());
    }

    IEnumerator Turn()
    {
        while (true)
        {
            // The first pass sets num to 1, so the first turn is to 180 degrees.
            num = num == 0 ? 1 : 0;
            yield return wait;
            OpenObj("Yin");
            GetObj("MuscleMen").transform.rotation = Quaternion.Euler(new Vector3(0,num*180,0));
            GetObj("WeakMen").transform.rotation = Quaternion.Euler(new Vector3(0,num * 180, 0));
           
            yield return new WaitForSeconds(0.5f);
            CloseObj("Yin");
        }
    }
}
