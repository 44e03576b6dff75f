using System.Collections.Generic;

namespace AppPaciente.CyleTro
{
    // The cards of CitasDisponibles' two carousels (ImagePath, Title); that page is not wired into the flow, so it has none.
    public class CarouselPageViewModel
    {
        public List<object> Birds { get; } = new List<object>();
    }
}
