using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;
using Valtanix.Data;
using UnityEngine;
using Xunit;

#pragma warning disable 414

namespace Valtanix.Serialization.Json.Tests
{
    public enum Mood : byte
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
        public int? chip;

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

    public class Salmon : Fish
    {
    }

    public class Carrot : IFood
    {
    }

    public class Grid
    {
        public int[,] cells;
        public int[][] rows;
        public int?[] marks;
    }

    public class Inventory
    {
        public Dictionary<string, int> counts;
        public Dictionary<int, Owner> owners;
    }

    public class Badge
    {
        [SerializeToJsonAs(Alias = "display_name")]
        public string name;
    }

    public class Celsius : ICustomJsonSerialization
    {
        public int degrees;

        public PropertyTree Serialize()
        {
            var propertyTree = new PropertyTree();
            propertyTree.AddProperty("fahrenheit", (degrees * 9 / 5 + 32).ToString());
            return propertyTree;
        }

        public void Deserialize(PropertyTree propertyTree)
        {
            degrees = (int.Parse(propertyTree.GetProperty("fahrenheit")) - 32) * 5 / 9;
        }
    }

    public class Counter : IDeserializationCallback
    {
        public int count;

        [NonSerialized]
        public int doubled;

        public void OnDeserialization(object sender)
        {
            doubled = count * 2;
        }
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
                food = new Fish { grams = 50 },
                chip = 900
            };

            string json = Json.SerializeToString(pet);

            Assert.Equal("{\"species\":\"cat\",\"legs\":4,\"age\":3,\"weight\":4.5,\"vaccinated\":true,\"name\":\"Tom \\\"the\\\" cat\"," +
                         "\"mood\":1,\"born\":\"05/17/2020 08:30:00\",\"scores\":[1,2],\"toys\":[\"ball\"],\"home\":{\"x\":1,\"y\":2}," +
                         "\"owner\":{\"name\":\"Ann\"},\"previousOwner\":null," +
                         "\"food\":{\"core_InstanceType\":\"Valtanix.Serialization.Json.Tests.Fish\",\"grams\":50},\"chip\":900," +
                         "\"secret\":5,\"nickname\":\"Tommy\"}", json);

            // Every field read back is written again as it was, also where dates are written day first.
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(json, Json.SerializeToString(Json.DeserializeFromString<Pet>(json)));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            // A base class's private field is read back too.
            Assert.Contains("\"legs\":3", Json.SerializeToString(Json.DeserializeFromString<Pet>("{\"legs\":3}")));
        }

        [Fact]
        public void CharIsWrittenAsItsCodeAndReadBack()
        {
            string json = Json.SerializeToString(new Letter { letter = 'Q' });

            Assert.Equal("{\"letter\":\"81\"}", json);
            Assert.Equal('Q', Json.DeserializeFromString<Letter>(json).letter);
        }

        [Fact]
        public void ObjectGoesToAPropertyTreeAndBack()
        {
            var propertyTree = Json.SerializeToPropertyTree(new Pet { owner = new Owner { name = "Ann" }, toys = new List<string> { "ball" } });

            Assert.Equal("Ann", (string)propertyTree.GetProperty("owner/name"));
            Assert.Equal("ball", (string)propertyTree.GetProperty("toys/0"));

            var pet = Json.DeserializeFromPropertyTree<Pet>(propertyTree);
            Assert.Equal("Ann", pet.owner.name);
            Assert.Equal(new List<string> { "ball" }, pet.toys);
        }

        [Fact]
        public void MultiDimensionalAndJaggedArraysAreReadBack()
        {
            string json = Json.SerializeToString(new Grid { cells = new[,] { { 1, 2 }, { 3, 4 } }, rows = new[] { new[] { 5 }, new[] { 6, 7 } }, marks = new int?[] { 8, null } });
            Assert.Equal("{\"cells\":[[1,2],[3,4]],\"rows\":[[5],[6,7]],\"marks\":[8,null]}", json);

            var grid = Json.DeserializeFromString<Grid>(json);
            Assert.Equal(new[,] { { 1, 2 }, { 3, 4 } }, grid.cells);
            Assert.Equal(new[] { 6, 7 }, grid.rows[1]);
            Assert.Equal(new int?[] { 8, null }, grid.marks);
        }

        [Fact]
        public void ListsAndDictionariesOfValuesAndOfObjectsAreReadBack()
        {
            var inventory = new Inventory
            {
                counts = new Dictionary<string, int> { { "apples", 3 } },
                owners = new Dictionary<int, Owner> { { 7, new Owner { name = "Ann" } }, { 8, null } }
            };
            string json = Json.SerializeToString(inventory);
            Assert.Equal("{\"counts\":{\"apples\":3},\"owners\":{\"7\":{\"name\":\"Ann\"},\"8\":null}}", json);

            var readBack = Json.DeserializeFromString<Inventory>(json);
            Assert.Equal(3, readBack.counts["apples"]);
            Assert.Equal("Ann", readBack.owners[7].name);
            Assert.Null(readBack.owners[8]);

            // Null entries keep their place in a list
            var owners = Json.DeserializeFromString<List<Owner>>("[{\"name\":\"Ann\"},null]");
            Assert.Equal("Ann", owners[0].name);
            Assert.Null(owners[1]);
        }

        [Fact]
        public void InstanceTypeIsWrittenForInterfaceFieldsAndChoosesOnlyEncodedSubclasses()
        {
            Assert.Contains("\"food\":{\"core_InstanceType\":\"Valtanix.Serialization.Json.Tests.Carrot\"}", Json.SerializeToString(new Pet { food = new Carrot() }));

            Assert.IsType<Salmon>(Json.DeserializeFromString<Fish>(Json.SerializeToString(new Salmon())));
            Assert.IsType<Animal>(Json.DeserializeFromString(typeof(Animal), "{\"core_InstanceType\":\"Valtanix.Serialization.Json.Tests.Pet\"}"));
        }

        [Fact]
        public void AliasIsWrittenAndReadBack()
        {
            string json = Json.SerializeToString(new Badge { name = "Ann" });

            Assert.Equal("{\"display_name\":\"Ann\"}", json);
            Assert.Equal("Ann", Json.DeserializeFromString<Badge>(json).name);
        }

        [Fact]
        public void CustomSerializationIsUsedBothWays()
        {
            string json = Json.SerializeToString(new Celsius { degrees = 100 });

            Assert.Equal("{\"fahrenheit\":212}", json);
            Assert.Equal(100, Json.DeserializeFromString<Celsius>(json).degrees);
        }

        [Fact]
        public void DeserializationCallbackRunsAfterReading()
        {
            Assert.Equal(4, Json.DeserializeFromString<Counter>("{\"count\":2}").doubled);
        }

        [Fact]
        public void PostPayloadHoldsTheObjectsJsonAsUtf8()
        {
            var payload = JsonPayload.CreatePostFromObject(new Owner { name = "Zoë" });

            Assert.Equal("application/json", payload.ContentType);
            Assert.Equal("POST", payload.DefaultMethod);
            Assert.Equal(Encoding.UTF8.GetBytes("{\"name\":\"Zoë\"}"), payload.BinaryData);
        }
    }
}
