using System;
using System.IO;
using System.Threading.Tasks;
using CalveFen.Api.FeatureInterfaces.Project;
using CalveFen.Api.FeatureInterfaces.Project.Model;
using Xunit;

namespace CalveFen.Rpc.ClientNet48.Tests
{
    public class ServerDataRootTests
    {
        /// <summary>
        /// The server the client starts works under the client's data root: its shipped Common/ defaults
        /// are put there, and an opening registered through it is in that root's project list.
        /// </summary>
        [Fact]
        public async Task AnOpeningRegistered_IsInTheProjectListUnderTheClientsDataRoot()
        {
            using (var environment = new RpcEnvironment())
            using (var client = new ValvaRiaRpcClient())
            {
                Guid projectId = Guid.NewGuid();

                ProjectRegisterOpenResponse response = await client.GetProjectService().RegisterProjectOpenAsync(new ProjectRegisterOpenRequest
                {
                    ProjectItem = new ProjectItem { ProjectId = projectId, ProjectName = "Root street", Repository = "root-tests" }
                });

                Assert.True(response.ApiCall.IsSuccess, response.ApiCall.Message);
                Assert.Contains(projectId.ToString(), File.ReadAllText(Path.Combine(environment.DataRoot, "Common", "Data", "ProjectList.json")));
                Assert.True(File.Exists(Path.Combine(environment.DataRoot, "Common", "Config", "Standards.json")));
            }
        }
    }
}
