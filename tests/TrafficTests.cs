/*
 * Checks traffic cars in the route game: spawning every five seconds up to a maximum, waiting at a
 * light and at tagged obstacles, and gaining a Rigidbody near the bus. Start switches traffic on
 * and keeps only the first route, so every car follows one known path and the coordinate checks
 * hold.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class TrafficTests
{
    /// <summary>Starts the route game with traffic on, with the routes reduced to the first one.</summary>
    static trafik_controller Start()
    {
        Play.Start("btn_gorev1Baslat", "ayarlarPopupAc", "trafikYogunlukAcKapat");
        var traffic = Find<trafik_controller>();
        traffic.guzergahlar = traffic.guzergahlar.Take(1).ToArray();
        return traffic;
    }

    [Fact]
    public void CarsComeEveryFiveSecondsAndWaitAtTheLight()
    {
        Start();
        // The first car appears between 4.9 and 5.1 s.
        Do("wait 4.9");
        Assert.Empty(Play.Cars);
        Do("wait 0.2");
        var car = Play.Cars.Single().GetComponent<trafik_araba_controller>();
        var light = Go("rota1_1").GetComponent<trafik_Node>();
        // Four seconds later the light is off and the car waits within one unit of it; a second
        // later the light is on and a second car has spawned.
        Do("wait 4");
        Assert.False(light.isikDurum);
        Assert.InRange(Vector3.Distance(car.transform.position, light.transform.position), 0, 1);
        Do("wait 1");
        Assert.Equal(2, Play.Cars.Length);
        Assert.True(light.isikDurum);
        Do("wait 1");
        Assert.Equal(2, car.aktifYolIndex);
        Assert.True(car.transform.position.x > -55);
    }

    [Fact]
    public void NoMoreThanTheMaximumOfCars()
    {
        // With a maximum of 1, the second spawn at 10 s is skipped.
        Start().trafikMaxAracSayisi = 1;
        Do("wait 10.1");
        Assert.Single(Play.Cars);
    }

    [Fact]
    public void NoCarsWithTrafficOff()
    {
        Play.Start();
        // Traffic is off under the seeded setting, so no cars appear.
        Do("wait 10.1");
        Assert.Empty(Play.Cars);
    }

    /// <summary>A box on the first route, between its start and its light.</summary>
    static GameObject Block(string tag)
    {
        // Block calls Start each time, so every box is tested in a fresh game; the 8 s wait lets
        // the car spawned at 5 s reach the box at x = −70.
        Start();
        var block = new GameObject("engel") { tag = tag };
        block.transform.position = new Vector3(-70, 0, -10);
        block.transform.localScale = new Vector3(2, 2, 6);
        block.AddComponent<Collider>();
        Do("wait 8");
        return block;
    }

    [Fact]
    public void OnlyTaggedCollidersAheadHoldACar()
    {
        Block("Untagged");
        Assert.True(Play.Cars.Single().transform.position.x > -61);

        foreach (var tag in new[] { "raycastBox", "raycastTrafik" })
        {
            var block = Block(tag);
            // A block tagged raycastBox is itself found by Play.Cars, so it is excluded.
            var car = Play.Cars.Single(c => c != block).transform;
            Assert.True(car.position.x < -75);
            Object.Destroy(block);
            Do("wait 1");
            Assert.True(car.position.x > -75);
        }
    }

    [Fact]
    public void CarNearTheBusGetsARigidbodyAndGoesAtTheEnd()
    {
        Start();
        Do("wait 5.1");
        var first = Play.Cars.Single();
        bool near = false;
        // Up to 2000 steps of 0.02 s, at most 40 s, until the first car is deactivated at the end
        // of its route.
        for (int i = 0; i < 2000 && first.activeInHierarchy; i++)
        {
            Do("wait 0.02");
            foreach (var car in Play.Cars)
            {
                float distance = Vector3.Distance(car.transform.position, Play.Bus.transform.position);
                // Within 19.5 units of the bus a car must carry a Rigidbody of mass 3000, and
                // beyond 20.5 none; the band between is left unchecked.
                if (distance < 19.5f) { near = true; Assert.Equal(3000, car.GetComponent<Rigidbody>().mass); }
                if (distance > 20.5f) Assert.Null(car.GetComponent<Rigidbody>());
            }
        }
        Assert.True(near);
        Assert.False(first.activeInHierarchy);
    }
}
