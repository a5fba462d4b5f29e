/*
 * Drives one Scene93 instance through its object wrappers, looked up by id, and checks what a
 * player would see: bot speech, panel text, which objects are shown, and whether the dog has
 * fallen asleep. Put stands in for an object entering a zone, and Frames.Run advances time.
 * Scene.Loads records scene reloads and is read statically, so each test notes its count first and
 * then checks only the entries added after it.
 */
using System.Collections.Generic;
using System.Linq;
using Example;
using UnityEngine;
using Varwin;
using Varwin.Public;
using Varwin.Types;
using Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2;
using Xunit;

// Scene 93, "heal the dog", played through the example's scene as the player would.
public class Scene93Tests
{
    /// <summary>
    /// The one entry that each ending is expected to add to Scene.Loads.
    /// </summary>
    private const string SceneId = "2797a19f-a605-45db-9535-02d0776f60d2";

    /// <summary>
    /// Maps each medicine name the bot's greeting may end with to the id of that medicine's object.
    /// </summary>
    private static readonly Dictionary<string, int> Medicines = new Dictionary<string, int>
    {
        ["Тантум Верде Фотре"] = 56,
        ["Аспирин"] = 54,
        ["Стрепсилс"] = 55
    };

    /// <summary>
    /// xUnit creates a new class instance for each test, so every test starts from a freshly built
    /// scene.
    /// </summary>
    private readonly Scene93 _scene = new Scene93();

    private Wrapper this[int id] => _scene.Objects[id];

    private List<string> BotSaid => ((VarwinBotWrapper) this[57]).Said;

    private string Panel => ((PanelWrapper) this[65]).PanelText;

    /// <summary>
    /// Asleep means the Animator on the dog's ragdoll has been switched off.
    /// </summary>
    private bool DogAsleep => !_scene.Dog.RagdollHelper_0.GetComponent<Animator>().enabled;

    /// <summary>
    /// Single fails the test if the greeting ends with no name or with more than one; a greeting
    /// ending in "Аспирин" gives 54.
    /// </summary>
    private int RightMedicine => Medicines.Single(medicine => BotSaid[0].EndsWith(medicine.Key)).Value;

    /// <summary>
    /// Skip 0 and 1 give the two ids other than the right one, and skip 2 throws.
    /// </summary>
    private int WrongMedicine(int skip) => Medicines.Values.Where(id => id != RightMedicine).ElementAt(skip);

    private void Put(int id, int zone) => ((ZoneWrapper) this[zone]).Enter(this[id]);

    private bool Shown(int id) => this[id].GetGameObject().activeSelf;

    [Fact]
    public void TheRightMedicine_IsThanked_AndTheSceneReloads()
    {
        var loads = Scene.Loads.Count;
        Assert.StartsWith("Привет", BotSaid.Single());
        Assert.Equal(Player.Gravity.GravityOff, ((PlayerWrapper) this[2]).GravitySetter);
        Assert.Equal("Жизни собаки:\n3".Replace("\n", System.Environment.NewLine), Panel);
        // At the start none of these objects is shown, while 46 is.
        Assert.All(new[] { 32, 33, 34, 35, 36, 37, 40, 54, 55, 56 }, id => Assert.False(Shown(id)));
        Assert.True(Shown(46));

        Put(RightMedicine, 58);

        Assert.Equal("Спасибо, ты помог моей собаке", BotSaid.Last());
        Assert.False(Shown(RightMedicine));
        // No reload at 4.9 seconds and exactly one at 5.1, so the reload falls between the two.
        Frames.Run(4.9f);
        Assert.Equal(loads, Scene.Loads.Count);
        Frames.Run(0.2f);
        Assert.Equal(SceneId, Scene.Loads.Skip(loads).Single());
    }

    [Fact]
    public void WrongMedicines_CostLives_UntilTheDogFallsAsleep_AndTheSceneReloads()
    {
        var loads = Scene.Loads.Count;
        // The object with id 2 is not a medicine, so lives stay at 3.
        Put(2, 58);
        Assert.EndsWith("3", Panel);

        // Each wrong medicine costs one life (3, 2, 1), and the bot's line changes as lives run
        // low.
        Put(WrongMedicine(0), 58);
        Assert.EndsWith("2", Panel);
        Assert.Equal("Ты дал собаке не правильное лекарство, ей стало хуже", BotSaid.Last());

        Put(WrongMedicine(1), 58);
        Assert.EndsWith("1", Panel);
        Assert.Equal("Если ты еще раз ошибешься она погибнет", BotSaid.Last());
        Assert.True(_scene.Dog.Audioble_0.GetComponent<AudioSource>().isPlaying);

        // Object 46 also counts as wrong and takes the last life.
        Put(46, 58);
        Assert.EndsWith("0", Panel);
        Assert.Equal("К сожалению собака погибла", BotSaid.Last());
        Assert.True(DogAsleep);
        Frames.Run(10.1f);
        Assert.Equal(SceneId, Scene.Loads.Skip(loads).Single());
    }

    [Fact]
    public void TheCollisionOf32And46_CostsALife_AndPutsThemBack()
    {
        // The home position is recorded before the move so the test can check the collision puts
        // 46 back.
        var home = this[46].GetGameObject().transform.position;
        this[46].GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().SetPosition(Vector3.zero);

        CollisionDispatcher.CollisionStart(this[46], this[32]);

        Assert.Equal("2", ((TextWrapper) this[53]).Text);
        Assert.Equal(home, this[46].GetGameObject().transform.position);
        Assert.Equal("Ты дал собаке не правильное лекарство, ей стало хуже", BotSaid.Last());

        // The test expects two more collisions, in reverse order, to end with the death line said
        // exactly twice, but only after a one-second delay.
        CollisionDispatcher.CollisionStart(this[32], this[46]);
        CollisionDispatcher.CollisionStart(this[32], this[46]);
        Assert.False(DogAsleep);
        Frames.Run(1);
        Assert.True(DogAsleep);
        Frames.Run(3);
        Assert.Equal(2, BotSaid.Count(said => said == "К сожалению собака погибла"));
    }

    [Fact]
    public void TwoItemsOnTheTable_MakeANewOne_AndGoBack()
    {
        // Home positions in the order 33, 46, 34, compared again after combining.
        var homes = new[] { 33, 46, 34 }.Select(id => this[id].GetGameObject().transform.position).ToArray();

        // Two items in zone 64 produce 35 within a second and return the inputs to where they
        // started.
        Put(33, 64);
        Put(46, 64);
        Frames.Run(1);

        Assert.True(Shown(35));
        Assert.Equal(homes, new[] { 33, 46, 34 }.Select(id => this[id].GetGameObject().transform.position));

        // Combining the new item 35 with 34 yields 54, one of the medicines, and 35 leaves the
        // zone.
        Put(35, 64);
        Put(34, 64);
        Frames.Run(1);

        Assert.True(Shown(54));
        Assert.False(((dynamic) this[64]).IsContainObject(this[35]));
    }

    [Fact]
    public void WhenTheTimeRunsOut_TheDogFallsAsleep()
    {
        // One second in, the timer reads 239.
        Frames.Run(1);
        Assert.Equal("Время:\n239".Replace("\n", System.Environment.NewLine), ((TextWrapper) this[60]).Text);

        // Each second of the countdown also waits a frame.
        Frames.Run(241);
        // 242 seconds in, the dog is still awake; three more seconds bring the timer and lives to
        // 0.
        Assert.False(DogAsleep);
        Frames.Run(3);

        Assert.EndsWith("0", ((TextWrapper) this[60]).Text);
        Assert.EndsWith("0", Panel);
        Assert.True(DogAsleep);
    }
}
