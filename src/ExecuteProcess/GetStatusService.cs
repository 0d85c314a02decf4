using IxreNex.SATWebServices.Services;
using IxreNex.Logger;
using IxreNex.WF.Entities;
using IxreNex.Schemas;

namespace IxreNex.WF.ExecuteProcess
{
    public class GetStatusService : BaseService
    {
    }
}
