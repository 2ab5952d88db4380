/*
 * Plays a timed intro by chaining coroutines, each of which waits, swaps cameras or props, then
 * starts the next. Measured from Start, cam2 comes at 10 s, cam3 with the convoy and helicopters
 * at 15 s, cam4 at 18.5 s and cam5 at 25.5 s. Then cam6 comes at 36.9 s, the explosion at 39.1 s,
 * the car swap at 39.3 s and cam7 at 44.5 s.
 */
using UnityEngine;
using System.Collections;

public class CameraControl : MonoBehaviour {
	
public GameObject cam1;
public GameObject cam2;
public GameObject cam3;
public GameObject cam4;
public GameObject cam5;
public GameObject cam6;
public GameObject cam7;
public GameObject mercides1;
public GameObject mercides2;
public GameObject explode;
public GameObject Convey;
public GameObject Heli1;
public GameObject Heli2;

void Start () {
	StartCoroutine(FirstCam());
	
}

void Update () {
	
	}

//Level 3 Intro Cinamatics
	
IEnumerator FirstCam()
{    
	yield return new WaitForSeconds(10);
	cam1.SetActive(false);
	cam2.SetActive(true);
	StartCoroutine(SecondCam());
}

IEnumerator SecondCam()
{
	yield return new WaitForSeconds(5);
	cam2.SetActive(false);
	cam3.SetActive(true);
	Convey.SetActive(true);
	Heli1.SetActive(true);
	Heli2.SetActive(true);
	StartCoroutine(ThirdCam());
}

IEnumerator ThirdCam()
{    
	yield return new WaitForSeconds(3.5f);
	cam3.SetActive(false);
	cam4.SetActive(true);
	Heli1.SetActive(false);
	Heli2.SetActive(false);
	StartCoroutine(FourthCam());
}
	
IEnumerator FourthCam()
{    
	yield return new WaitForSeconds(7);
	cam4.SetActive(false);
	cam5.SetActive(true);
	
	StartCoroutine(FifthCam());
	
}

IEnumerator FifthCam()
{    
	yield return new WaitForSeconds(11.4f);
	cam5.SetActive(false);
	cam6.SetActive(true);
	
	StartCoroutine(SixthCam());
	// Both run in parallel from cam6's start, so the explosion appears 0.2 s before the car models
	// swap.
	StartCoroutine(explosion());
	
}

	IEnumerator explosion()
	{
	yield return new WaitForSeconds(2.2f);
	explode.SetActive(true);
	}
	
IEnumerator SixthCam()
{    
	yield return new WaitForSeconds(2.4f);
	mercides1.SetActive(false);
	mercides2.SetActive(true);
	
	
	StartCoroutine(SeventhCam());
}

	IEnumerator SeventhCam()
{    
	yield return new WaitForSeconds(5.2f);
	cam7.SetActive(true);
	cam6.SetActive(false);
	mercides2.SetActive(false);
	Convey.SetActive(false);
}
	
}
