using System;
using System.Collections.Generic;
using Valtanix.Serialization.Json;

namespace Example
{
    public interface IWeapon
    {
    }

    [EncodeInstanceTypeToJson]
    public class Sword : IWeapon
    {
        public int damage = 12;
    }

    public class Position
    {
        public float x = 1.5f;
        public float y = -2f;
    }

    public class PlayerData
    {
        public int level = 7;
        public string name = "Ayla";
        public List<string> items = new List<string> { "potion", "map" };
        public Position position = new Position();
        public IWeapon weapon = new Sword();
    }

    public static class Program
    {
        public static void Main()
        {
            string json = Json.SerializeToString(new PlayerData());
            Console.WriteLine(json);

            var player = Json.DeserializeFromString<PlayerData>(json);
            Console.WriteLine("Read back: {0}, level {1}, weapon damage {2}", player.name, player.level, ((Sword)player.weapon).damage);
        }
    }
}
