/*
 * Checks the URL, HTTP method and body that three request builders produce from the configured
 * base address and endpoint paths: a banner ad GET, a cost note POST with a JSON body and a cost
 * note DELETE. Each expected URL is the base address, the endpoint path and a query naming the
 * request's argument.
 */
using System;
using System.Net.Http;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Network.Requests.Ads;
using MidaDex.Mobile.Core.Network.Requests.FieldNotes.CostNotes;
using MidaDex.Mobile.Core.Network.Serialization;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MidaDex.Mobile.Tests.Core
{
    public class RequestTests
    {
        private readonly MidaDex.Mobile.Core.Utils.ConfigurationService.IConfigService _Config = TestConfig.Create(
            "NetworkServicesConsts.BaseUrl", "http://127.0.0.1:5080/",
            "NetworkServicesConsts.BannerAdsEndpoint", "api/ads/banner",
            "NetworkServicesConsts.AddCostNoteEndpoint", "api/cost-notes/add",
            "NetworkServicesConsts.DeleteCostNoteEndpoint", "api/cost-notes/remove");

        /// <summary>
        /// A fixed id lets the URLs be compared as text; it appears in the query in lowercase
        /// hyphenated form.
        /// </summary>
        private readonly Guid _Id = Guid.Parse("3f2504e0-4f89-11d3-9a0c-0305e82c3301");

        [Fact]
        public void BannerAdAsksForThePageAndTheQualityNumber()
        {
            var request = new GetBannerAdInfoHttpRequest(_Config);
            request.SetPage("FieldsPage");
            // The enum goes into the query as its numeric value, not its name.
            request.SetAdQuality(AdQuality.High);

            Assert.Equal("http://127.0.0.1:5080/api/ads/banner?pageName=FieldsPage&quality=2", request.GetUrl());
            Assert.Equal(HttpMethod.Get, request.HttpRequest.Method);
        }

        [Fact]
        public void AddCostNotePostsTheNoteAsCamelCaseJsonToItsField()
        {
            var request = new AddCostNoteHttpRequest(_Config, new JsonSerializer());
            request.SetFieldId(_Id);
            // No Id is set, so the body is expected to carry id with a null value.
            request.SetPayload(new CostNote { Title = "Seed", Amount = 120.5m, Currency = "PLN", Date = new DateTime(2024, 5, 1), Details = "bags" });

            Assert.Equal("http://127.0.0.1:5080/api/cost-notes/add?fieldId=3f2504e0-4f89-11d3-9a0c-0305e82c3301", request.GetUrl());
            Assert.Equal(HttpMethod.Post, request.HttpRequest.Method);
            Assert.Equal("application/json", request.HttpRequest.ContentType);
            // Property names are expected in camel case, so Title is read back as title.
            var body = JObject.Parse(request.GetRequestBody());
            // Indexing id must find a property whose value is JSON null; an omitted property would
            // give a null token and throw here.
            Assert.Equal(JTokenType.Null, body["id"].Type);
            Assert.Equal("Seed", (string)body["title"]);
            Assert.Equal(120.5m, (decimal)body["amount"]);
            Assert.Equal("PLN", (string)body["currency"]);
            Assert.Equal(new DateTime(2024, 5, 1), (DateTime)body["date"]);
            Assert.Equal("bags", (string)body["details"]);
        }

        [Fact]
        public void DeleteCostNoteNamesTheNoteInTheQueryOfADelete()
        {
            var request = new DeleteCostNoteHttpRequest(_Config);
            // The note is named only in the query string.
            request.SetNoteId(_Id);

            Assert.Equal("http://127.0.0.1:5080/api/cost-notes/remove?noteId=3f2504e0-4f89-11d3-9a0c-0305e82c3301", request.GetUrl());
            Assert.Equal(HttpMethod.Delete, request.HttpRequest.Method);
        }
    }
}
