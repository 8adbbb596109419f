using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

#pragma warning disable 414

namespace Valtanix.Serialization.Json.Tests
{
    public enum Mood
    {
        Calm,
        Angry
    }

    public interface IFood
    {
    }

    [EncodeInstanceTypeToJson]
    public class Fish : IFood
    {
        public int grams;
    }

    public struct Point
    {
        public int x;
        public int y;
    }

    public class Owner
    {
        public string name;
    }

    public class Animal
    {
        public string species;

        [SerializeField]
        private int legs = 4;
    }

    public class Pet : Animal
    {
        public int age;
        public float weight;
        public bool vaccinated;
        public string name;
        public Mood mood;
        public DateTime born;
        public int[] scores;
        public List<string> toys;
        public Point home;
        public Owner owner;
        public Owner previousOwner;
        public IFood food;

        [SerializeField]
        private int secret;

        [SerializeToJson]
        private string nickname;

        private int hidden = 6;

        [DontSerializeToJson]
        public int skipped = 7;

        [NonSerialized]
        public int notSerialized = 8;

        public Pet()
        {
        }

        public Pet(int secret, string nickname)
        {
            this.secret = secret;
            this.nickname = nickname;
        }
    }

    public class Letter
    {
        public char letter;
    }

    public class SerializationTests
    {
        [Fact]
        public void ObjectIsWrittenAsJsonAndReadBack()
        {
            var pet = new Pet(5, "Tommy")
            {
                species = "cat",
                age = 3,
                weight = 4.5f,
                vaccinated = true,
                name = "Tom \"the\" cat",
                mood = Mood.Angry,
                born = new DateTime(2020, 5, 17, 8, 30, 0),
                scores = new[] { 1, 2 },
                toys = new List<string> { "ball" },
                home = new Point { x = 1, y = 2 },
                owner = new Owner { name = "Ann" },
                food = new Fish { grams = 50 }
            };

            string json = Json.SerializeToString(pet);

            Assert.Equal("{\"species\":\"cat\",\"legs\":4,\"age\":3,\"weight\":4.5,\"vaccinated\":true,\"name\":\"Tom \\\"the\\\" cat\"," +
                         "\"mood\":1,\"born\":\"05/17/2020 08:30:00\",\"scores\":[1,2],\"toys\":[\"ball\"],\"home\":{\"x\":1,\"y\":2}," +
                         "\"owner\":{\"name\":\"Ann\"},\"previousOwner\":null," +
                         "\"food\":{\"core_InstanceType\":\"Valtanix.Serialization.Json.Tests.Fish\",\"grams\":50}," +
                         "\"secret\":5,\"nickname\":\"Tommy\"}", json);

            // Every field read back is written again as it was.
            Assert.Equal(json, Json.SerializeToString(Json.DeserializeFromString<Pet>(json)));
        }

        [Fact]
        public void CharIsWrittenAsItsCodeAndReadBack()
        {
            string json = Json.SerializeToString(new Letter { letter = 'Q' });

            Assert.Equal("{\"letter\":\"81\"}", json);
            Assert.Equal('Q', Json.DeserializeFromString<Letter>(json).letter);
        }
    }
}
