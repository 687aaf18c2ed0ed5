/*
 * Offers only the operations inherited from GenericService, built over the EstadoCobroPago
 * repository passed to the base constructor; it adds no methods of its own.
 */
using AutoMapper;
using DataLayer;
using Domain;
using Microsoft.Extensions.Configuration;

namespace BusinessLayer
{
    public class EstadoCobroPagoService : Generico.GenericService<EstadoCobroPago>, IEstadoCobroPagoService
    {
        private readonly IEstadoCobroPagoRepository _estadoCobroPagoRepository;
        private readonly IMapper _mapper;

        public EstadoCobroPagoService(IEstadoCobroPagoRepository estadoCobroRepository, IMapper mapper) : base(estadoCobroRepository)
        {
            _estadoCobroPagoRepository = estadoCobroRepository;
            _mapper = mapper;
        }
    }
}
