/*
 * Checks the string-building helpers of the web layer: correlation ids made of a worker or caller
 * prefix, the UTC date as yyMMdd and eight lowercase hex digits, then user-agent prefixes, the
 * project file URL and the flex flag of a licence upgrade.
 */
using System;
using System.Text.RegularExpressions;
using TORLATIX.Licensing.WebModels.Enums;
using Web.Business.Models;
using Web.CommonModels;
using Web.CommonModels.Helpers;
using Xunit;

namespace Web.Tests
{
    public class WebTests
    {
        [Fact]
        public void CorrelationIdCarriesWorkerPrefixUtcDateAndGuidPart()
        {
            var id = CorrelationIdHelper.GenerateCorrelationId(WorkerType.ImportWorker);

            // ImportWorker maps to "IMP". The expected date is taken again here, so both calls
            // must fall on the same UTC day.
            Assert.Matches(new Regex("^IMP-" + DateTime.UtcNow.ToString("yyMMdd") + "-[0-9a-f]{8}$"), id);
        }

        [Theory]
        [InlineData(null, "^WEB-")]
        [InlineData("API", "^API-")]
        [InlineData("", "^-")]
        public void WebCorrelationIdUsesGivenPrefixOrWeb(string prefix, string pattern)
        {
            // An empty prefix is kept as given, so the id starts with the dash; only null falls
            // back to "WEB".
            Assert.Matches(pattern + @"\d{6}-[0-9a-f]{8}$", CorrelationIdHelper.GenerateWebCorrelationId(prefix));
        }

        [Fact]
        public void UnmappedWorkerGetsUnknownPrefix()
        {
            // 999 is no declared member of the enum, and the helper gives such a value the "UNK"
            // prefix.
            Assert.StartsWith("UNK-", CorrelationIdHelper.GenerateCorrelationId((WorkerType)999));
        }

        [Theory]
        [InlineData("ValvaRiaVX/10.2 (Windows)", "WVX")]
        [InlineData("ValvaRiaProTouch 3", "PRT")]
        [InlineData("WebDownloader", "WED")]
        [InlineData("valvariavx/10.2", null)]
        [InlineData("Mozilla/5.0", null)]
        [InlineData("", null)]
        public void UserAgentPrefixMatchesStartCaseSensitively(string userAgent, string expected)
        {
            // Only an exact-case match at the start of the agent counts; the lowercase agent, a
            // browser agent and an empty agent all give null.
            Assert.Equal(expected, UserAgentPrefixResolver.GetPrefix(userAgent));
        }

        [Fact]
        public void ProjectFileUrlEncodesThePathAsOneQueryValue()
        {
            var projectId = Guid.NewGuid();

            var url = Const.Route.ApiStorage.GenerateProjectFileUrl("https://portal.example/", projectId, "media/pipe 1.mp4");

            // The whole path is one query value, so its slash becomes %2F and its space +, and the
            // base's trailing slash is not doubled.
            Assert.Equal($"https://portal.example/api/Storage/Project/{projectId}/File?path=media%2Fpipe+1.mp4", url);
        }

        [Theory]
        [InlineData(LicenseFeature.FLEX_PRO, true)]
        [InlineData(LicenseFeature.ENTERPRISE, true)]
        [InlineData(LicenseFeature.SCANEX, false)]
        public void UpgradeOfAUserModeCountsAsFlex(LicenseFeature feature, bool expected)
        {
            Assert.Equal(expected, new LicenseUpgradeProductBindingModel { Feature = feature }.IsFlex);
        }
    }
}
