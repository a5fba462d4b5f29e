/*
 * Checks that generated wrappers, built from a root object, pass state through to the VarwinObject
 * script on its child and expose the matching subclass component. Tests run one at a time across
 * the assembly because they share static state such as Scene.Loads.
 */
using UnityEngine;
using Varwin.Public;
using Varwin.Types.Flowers_b595c063c2264e8497b4cdc4a981eda2;
using Varwin.Types.Flowers_d24008525a6942eeb9c62ed689ddfa23;
using Varwin.Types.PropTurkey02_05ac1278cd824cc88ed021caa0900985;
using Varwin.Types.SmallMineral_23ced407e6be46d5a6e48e8e19c7339a;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WrapperTests
{
    // An object as Varwin builds it: the descriptor on the root, the object's script on a child.
    private static (GameObject Root, T Object) Build<T>() where T : VarwinObject
    {
        var root = new GameObject();
        root.AddComponent<VarwinObjectDescriptor>();
        var model = new GameObject();
        model.transform.parent = root.transform;
        return (root, model.AddComponent<T>());
    }

    [Fact]
    public void StateProperties_ReadAndWriteThroughToTheObject()
    {
        var (root, varwinObject) = Build<VarwinObject>();
        var wrapper = new PropTurkey02Wrapper(root);

        // Every setter writes through, and the last one deactivates the model's game object.
        wrapper.IsObjectEnabled = false;
        wrapper.GrabEnabled = false;
        wrapper.UseEnabled = false;
        wrapper.TouchEnabled = false;
        wrapper.IsObjectActive = false;

        Assert.False(varwinObject.IsObjectEnabled || varwinObject.GrabEnabled || varwinObject.UseEnabled || varwinObject.TouchEnabled);
        Assert.False(varwinObject.gameObject.activeSelf);
        // Reading goes the other way too: the wrapper reports the object's current value.
        varwinObject.UseEnabled = true;
        Assert.True(wrapper.UseEnabled);
    }

    [Fact]
    public void FlowersAndSmallMineral_ReachTheirOwnSubclass()
    {
        var (flowersRoot, flowers) = Build<Flowers>();
        var flowersWrapper = new FlowersWrapper(flowersRoot);
        var (mineralRoot, mineral) = Build<SmallMineral>();

        // The wrapper returns the very component added to the child.
        Assert.Same(flowers, flowersWrapper.Flowers_0);
        Assert.Same(mineral, new SmallMineralWrapper(mineralRoot).SmallMineral_0);
        flowersWrapper.GrabEnabled = false;
        Assert.False(flowers.GrabEnabled);
    }
}
