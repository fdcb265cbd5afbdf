using Facebook;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The scripts keep static singletons, so the tests run one at a time, each from an empty scene
/// and an empty Facebook score board, with frames of an eighth of a second.
/// </summary>
public abstract class Scene
{
    protected const float Frame = 0.125f;

    protected Scene()
    {
        Engine.Clear();
        FB.Clear();
    }
}
