/*
 * An internal class whose only member is an empty parameterless constructor.
 */
using System.Net.Http;

namespace AppPaciente.Core.interceptor
{
    class CustomHttpClientHandler
    {
        public CustomHttpClientHandler()
        {
        }
    }
}
