/*
 * Builds the Suscripcion service on the generic service base, which receives the same repository
 * through the constructor.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;

namespace BusinessLayer
{
    public class SuscripcionService : GenericService<Suscripcion>, ISuscripcionService
    {
        /// <summary>
        /// Held under its specific interface type, alongside the base's reference to the same
        /// object.
        /// </summary>
        private readonly ISuscripcionRepository _suscripcionRepository;
        private readonly IMapper _mapper;

        public SuscripcionService(ISuscripcionRepository suscripcionRepository, IMapper mapper)
            : base(suscripcionRepository)
        {
            _suscripcionRepository = suscripcionRepository;
            _mapper = mapper;
        }
    }
}
