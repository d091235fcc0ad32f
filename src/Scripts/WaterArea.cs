/*
 * Animates a water surface each frame by moving mesh vertices from index 51 onward along a
 * travelling sine wave. It then copies those vertices into the collider's points, leaving the last
 * two points as they are.
 */
using UnityEngine;
using System.Collections.Generic;

public class WaterArea : MonoBehaviour
{

    PolygonCollider2D _collider;
    Mesh _mesh;

    public float Speed = 1;
    public float Frequency = 1;
    [Range(0, 1)]
    public float Amplitude = 0.3f;

    void Awake()
    {
        _collider = GetComponent<PolygonCollider2D>();
        _mesh = GetComponentInChildren<MeshFilter>().mesh;
    }

    void Start()
    {

    }

    void Update()
    {
        var waterVertices = new List<Vector3>(_mesh.vertices);

        var inverseSpeed = 0.0f;
        // When Speed is 0, inverseSpeed stays 0, so every vertex moves in phase instead of
        // dividing by zero.
        if (Speed != 0)
        {
            inverseSpeed = 1 / Speed;
        }

        for (var i = 51; i < _mesh.vertexCount; i++)
        {
            var v = waterVertices[i];
            // With Amplitude 0.3, y swings between -0.65 and -0.35.
            waterVertices[i] = new Vector3(v.x, -0.5f + 0.5f * Amplitude * Mathf.Sin((Time.time + v.x * inverseSpeed) * Frequency), 0);
        }

        _mesh.SetVertices(waterVertices);

        var collVertices = _collider.points;
        for (var i = 0; i < collVertices.Length - 2; i++)
        {
            collVertices[i] = waterVertices[i + 51];
        }

        _collider.points = collVertices;

    }
}
