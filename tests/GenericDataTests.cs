using System.Collections.Generic;
using System.Linq;
using Valtanix.Data;
using Xunit;

namespace Valtanix.Serialization.Json.Tests
{
    public class Shelter : IGenericDataProvider
    {
        public int count = 2;
        public string name;
        public IFood food;
        public List<IFood> meals;

        [GenericObject]
        public Owner keeper;

        [GenericObject]
        public bool open;

        [GenericObject]
        public Mood mood;

        public Owner owner;
        public int[] counts;

        public Shelter(PropertyTree genericData)
        {
            GenericData = genericData;
        }

        public PropertyTree GenericData { get; private set; }

        public void MarkDirty()
        {
        }

        public void UpdateIfDirty()
        {
        }

        public PropertyTree GetGenericData(string path)
        {
            return GenericData.GetPropertyTree(path);
        }

        public PropertyTree GetOrCreateGenericData(string path)
        {
            return GetGenericData(path);
        }
    }

    public class LegacyShelter : ILegacyGenericDataProvider
    {
        public List<GenericObjectNode> RootGenericObjects { get; } = new List<GenericObjectNode>();
        public List<GenericObjectNode> GenericObjects { get; } = new List<GenericObjectNode>();
    }

    public class GenericDataTests
    {
        private const string FishType = "Valtanix.Serialization.Json.Tests.Fish";

        [Fact]
        public void ProviderDataIsWrittenForInterfaceListAndGenericObjectFields()
        {
            var genericData = Json.GetPropertyTreeFromJson(
                "{\"food\":{\"core_InstanceType\":\"" + FishType + "\",\"grams\":{\"core_InstanceValue\":\"50\"}}," +
                "\"meals\":[{\"core_InstanceType\":\"" + FishType + "\",\"grams\":{\"core_InstanceValue\":\"1\"}}]," +
                "\"keeper\":{\"core_InstanceType\":\"Valtanix.Serialization.Json.Tests.Owner\",\"name\":{\"core_InstanceValue\":\"Ann\"}}}");

            string json = Json.SerializeToString(new Shelter(genericData) { keeper = new Owner { name = "ignored" } });

            // Fields the data has no value for are written as their default or null
            Assert.Equal("{\"count\":2,\"name\":null,\"food\":{\"core_InstanceType\":\"" + FishType + "\",\"grams\":50}," +
                         "\"meals\":[{\"core_InstanceType\":\"" + FishType + "\",\"grams\":1}]," +
                         "\"keeper\":{\"core_InstanceType\":\"Valtanix.Serialization.Json.Tests.Owner\",\"name\":\"Ann\"}," +
                         "\"open\":false,\"mood\":0,\"owner\":null,\"counts\":null}", json);

            Assert.Contains("\"meals\":[null]", Json.SerializeToString(new Shelter(new PropertyTree()) { meals = new List<IFood> { null } }));
        }

        [Fact]
        public void ProviderDataIsFilledFromAnObjectAndWrittenBack()
        {
            var shelter = new Shelter(new PropertyTree())
            {
                food = new Fish { grams = 2 },
                meals = new List<IFood> { new Fish { grams = 1 } },
                keeper = new Owner { name = "Ann" },
                open = true
            };

            JsonSerializer.FillGenericDataForObject(shelter, shelter, null);

            Assert.Equal(FishType, (string)shelter.GenericData.GetProperty("meals/0/core_InstanceType"));
            Assert.Equal("1", (string)shelter.GenericData.GetProperty("meals/0/grams/core_InstanceValue"));

            // Unity keeps none of the generic fields: they are written from the data alone
            Assert.Equal("{\"count\":2,\"name\":null,\"food\":{\"core_InstanceType\":\"" + FishType + "\",\"grams\":2}," +
                         "\"meals\":[{\"core_InstanceType\":\"" + FishType + "\",\"grams\":1}]," +
                         "\"keeper\":{\"core_InstanceType\":\"Valtanix.Serialization.Json.Tests.Owner\",\"name\":\"Ann\"}," +
                         "\"open\":true,\"mood\":\"Calm\",\"owner\":null,\"counts\":[]}", Json.SerializeToString(new Shelter(shelter.GenericData)));
        }

        [Fact]
        public void LegacyNodesAreConvertedToAPropertyTree()
        {
            var food = new GenericObjectNode { propertyGuid = "1", path = "food", type = FishType };
            food.children.Add(new GenericObjectNodeChild { name = "grams", propertyGuid = "2" });
            var grams = new GenericObjectNode { propertyGuid = "2", value = "50", type = "System.Int32" };
            var notes = new GenericObjectNode { propertyGuid = "3", path = "box/notes", value = "{\"text\":\"hi\"}" };

            var provider = new LegacyShelter();
            provider.RootGenericObjects.AddRange(new[] { food, notes });
            provider.GenericObjects.AddRange(new[] { food, grams, notes });

            var propertyTree = LegacyGenericDataConverter.ConvertLegacyGenericDataToContainer(provider);

            Assert.Equal("{\"food\":{\"core_InstanceType\":\"" + FishType + "\",\"grams\":{\"core_InstanceValue\":50,\"core_InstanceType\":\"System.Int32\"}}," +
                         "\"box\":{\"notes\":{\"text\":{\"core_InstanceValue\":\"hi\"}}}}", Json.GetJsonFromPropertyTree(propertyTree));
        }

        [Fact]
        public void FieldsAreClassifiedForSerialization()
        {
            Assert.Equal(SerializationSupport.Unity, JsonUtility.GetSerializationSupportForField(typeof(Pet).GetField("age")));
            Assert.Equal(SerializationSupport.CoreGeneric, JsonUtility.GetSerializationSupportForField(typeof(Pet).GetField("food")));
            Assert.Equal(SerializationSupport.None, JsonUtility.GetSerializationSupportForField(typeof(Inventory).GetField("counts")));
            Assert.Empty(JsonUtility.GetCorePropertySourceFieldsForType(typeof(Inventory)));

            Assert.Equal(new[] { "species", "legs", "age", "weight", "vaccinated", "name", "mood", "born", "scores", "toys", "home", "owner", "previousOwner", "food", "chip", "secret", "nickname" },
                         JsonUtility.GetSerializableFields(typeof(Pet)).Select(f => f.Name));
        }
    }
}
