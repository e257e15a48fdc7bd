/*
 * The root of a squadron prefab: planes are its submarines, its children. It turns them all to one
 * direction, chains them front to back through Submarine.nextPlane, starts one trick, picked at
 * random, on each living plane when a plane turns at a bound, and takes a sunk plane out of the chain.
 */
using System;
using UnityEngine;

[Serializable]
public class SquadronManager : MonoBehaviour
{
	public Submarine[] planes;

	private int tricksDirection;

	public virtual void SquadronDirection(int direction)
	{
		for (int i = 0; i < planes.Length; i++) {
			planes[i].currentDirection = direction;
			if (direction == GameManager.DIRECTION_RIGHT)
				planes[i].GoRight();
			else
				planes[i].GoLeft();
		}
	}

	public virtual void SetLeader(int direction)
	{
		// Front first: the largest x going right, the smallest going left.
		Submarine[] order = (Submarine[]) planes.Clone();
		System.Array.Sort(order, (a, b) => a.transform.position.x.CompareTo(b.transform.position.x));
		if (direction == GameManager.DIRECTION_RIGHT)
			System.Array.Reverse(order);
		for (int i = 0; i < order.Length; i++)
			order[i].nextPlane = (i + 1 < order.Length) ? order[i + 1] : null;
	}

	public virtual void AllowTricks()
	{
		// Once a turn: the planes keep calling while they are past the bound.
		int direction = 0;
		for (int i = 0; i < planes.Length; i++)
			if (planes[i] != null && planes[i].IsAlive())
				direction = planes[i].currentDirection;
		if (direction == tricksDirection)
			return;
		tricksDirection = direction;
		int trick = UnityEngine.Random.Range(0, 3);
		for (int i = 0; i < planes.Length; i++) {
			Submarine plane = planes[i];
			if (plane == null || !plane.IsAlive())
				continue;
			if (trick == 0)
				plane.StartCoroutine(plane.LaunchHLooping());
			else if (trick == 1)
				plane.StartCoroutine(plane.LaunchVLooping());
			else
				plane.LaunchGoUpDown();
		}
	}

	public virtual void PlaneShotDown(Submarine plane)
	{
		for (int i = 0; i < planes.Length; i++)
			if (planes[i] != null && planes[i].nextPlane == plane)
				planes[i].nextPlane = plane.nextPlane;
		plane.nextPlane = null;
	}

	public virtual void Main()
	{
	}
}
