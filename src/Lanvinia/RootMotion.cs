/*
 * Tracks how far an animation root moved and turned between successive samples, and checks the
 * transforms a setup needs. ClipRootMotionInfo keeps the previous sample and the clip's start and
 * end poses. On each ComputeRootMotion call it stores the change since the last call in
 * DeltaPosition and DeltaRotation. For looping clips that wrapped around, it measures through the
 * end pose and the start pose. RootMotionSetup holds a root, a pelvis and a target object, rejects
 * null for any of them, and reports the pelvis's local position and Euler angles.
 */
using System;
using UnityEngine;

namespace Lanvinia
{
public class ClipRootMotionInfo
{
	public float PreviousTime = float.NegativeInfinity;
	public Vector3 PreviousPosition = Vector3.zero;
	public Vector3 PreviousRotation = Vector3.zero;
	public Vector3 DeltaPosition = Vector3.zero;
	public Vector3 DeltaRotation = Vector3.zero;
	
	public float CurrentNormalizedWeight;
	public RootMotionExtractionType ExtractionType;
	
	public RootMotionRotExtractionType RotExtractionType = RootMotionRotExtractionType.Y;
	
	private Vector3 _StartRotation;
	/// <summary>
	/// Setting either the start or the end recomputes the total, so the two can be set in any
	/// order. The total is only meaningful once both are set. For example, a start of (0,10,0) and
	/// an end of (0,100,0) give a total of (0,90,0).
	/// </summary>
	public Vector3 StartRotation {
		get {
			return _StartRotation;
		}
		set {
			_StartRotation = value;
			_TotalRotation = _EndRotation - _StartRotation;
		}
	}
	
	private Vector3 _EndRotation;
	public Vector3 EndRotation {
		get {
			return _EndRotation;
		}
		set {
			_EndRotation = value;
			_TotalRotation = _EndRotation - _StartRotation;
		}
	}
	
	private Vector3 _TotalRotation;
	public Vector3 TotalRotation {
		get {
			return _TotalRotation;
		}
	}
	
	private Vector3 _StartPosition;
	public Vector3 StartPosition {
		get {
			return _StartPosition; 
		}
		set {
			_StartPosition = value;
			_TotalPosition = _EndPosition - _StartPosition;
		}
	}
	
	private Vector3 _EndPosition;
	public Vector3 EndPosition {
		get {
			return _EndPosition;
		}
		set {
			_EndPosition = value;
			_TotalPosition = _EndPosition - _StartPosition;
		}
	}
	
	private Vector3 _TotalPosition;
	public Vector3 TotalPosition {
		get {
			return _TotalPosition;
		}
	}
	
	/// <summary>
	/// CurrentTime is read as whole loops plus a fraction, and only the fraction is compared. With
	/// a previous time of 0.9 and a current time of 1.1, the fraction 0.9 is greater than 0.1, so
	/// the clip wrapped. Take positions on x with start 0, end 10, previous 9 and current 1: the
	/// delta is (10-9)+(1-0) = 2, not 1-9 = -8.
	/// </summary>
	public void ComputeRootMotion(Vector3 CurrentPosition, Vector3 CurrentRotation, float CurrentTime, WrapMode mode) {
		Vector3 DeltaPosition;
		Vector3 DeltaRotation;
		if(mode == WrapMode.Loop && 
			(PreviousTime - (int)PreviousTime) > (CurrentTime - (int)CurrentTime)) {
			// calculate the position position difference as a wrap around
			DeltaPosition  = (EndPosition - PreviousPosition) + (CurrentPosition - StartPosition);
			DeltaRotation = (EndRotation - PreviousRotation) + (CurrentRotation - StartRotation);
		}
		else
		{
			// With no wrap, or with a non-looping mode, the delta is the plain difference from the
			// last sample.
			DeltaPosition  = CurrentPosition - PreviousPosition;
			DeltaRotation = CurrentRotation - PreviousRotation;
		}
		
		// Storing this sample makes the next call measure from here.
		PreviousTime = CurrentTime;
		PreviousPosition = CurrentPosition;
		PreviousRotation = CurrentRotation;
		
		// The locals shadow the fields, so the results are written through this.
		this.DeltaPosition = DeltaPosition;
		this.DeltaRotation = DeltaRotation;
	}
}

public class RootMotionSetup
{
	
	public Transform root;
	public Transform pelvis;
	public GameObject game_obj;
	public RootMotionSetup(Transform r, Transform p,GameObject go)
	{
		
		root = r;
		pelvis= p;
		game_obj = go; 
		// Any null argument throws, so the pelvis getters can use pelvis without checking it.
		if(pelvis == null)
			throw new Exception("Pelvis not specified!!! ");
		if(root == null)
			throw new Exception("Root not specified!!! ");
		if(go == null)
			throw new Exception("Target Game Object not specified!!! "); 
	}
		
		
	public Vector3 GetPelvisPosition()
	{
		return pelvis.localPosition;
	}
		
	public Vector3 GetPelvisRotation()
	{
		return pelvis.localEulerAngles;
	}
	
	
}
}
