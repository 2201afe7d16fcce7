using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System;

public class PathDefinition : MonoBehaviour {
    public Transform[] Points;
    public int currentIndex = 0;

    /// <summary>
    /// Endless ping-pong over Points, e.g. with three points 0,1,2,1,0,1,...; yields nothing when
    /// empty and repeats the single point when there is one.
    /// </summary>
    public IEnumerator<Transform> GetPathsEnumerator()
    {
        if (Points == null || Points.Length < 1)
            yield break;

        var direction = 1;  //direction we move in the list
        var index = 0;      // the start point. In case we don't want to start at the place point in list, we should change this value.

        while (true)
        {
            yield return Points[index];

            // With one point, the index would otherwise step past the end.
            if (Points.Length == 1)
                continue;

                if (index <= 0)
                    direction = 1; // we are moving forward.
                else if (index >= Points.Length - 1)
                    direction = -1; // we are moving backward.

                index = index + direction;
                // Records the index about to be yielded, so CheckIsEdge reflects the next point.
                currentIndex = index;
        }
    }

    public void OnDrawGizmos()
    {
        if (Points == null || Points.Length < 2)
            return;

        // Null slots are skipped, so the drawn line joins only the assigned points.
        var points = Points.Where(t => t != null).ToList();

        if (points.Count < 2)
            return;

        for (var i=1; i< points.Count; i++)
        {
            Gizmos.DrawLine(points[i - 1].position, points[i].position);
        }
    }

    public bool CheckIsEdge()
    {
        if (currentIndex == 0 || currentIndex == Points.Length - 1)
            return true;

        return false;
    }
}
