/*
 * Contract giving each page item a settable integer identifier, PageItemId.
 */
namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    public interface IPageItem
    {
        int PageItemId { get; set; }
    }
}
