/*
 * Offers only the operations inherited from GenericService over the EstadoSolicitud repository
 * passed to the base constructor; it adds no methods of its own.
 */
using AutoMapper;
using DataLayer;
using Domain;
using Domain.DTOs.Genero;
using Domain.Utils;

namespace BusinessLayer
{
    public class EstadoSolicitudService : Generico.GenericService<EstadoSolicitud>, IEstadoSolicitudService
    {
        private readonly IEstadoSolicitudRepository _estadoSolicitudRepository;
        private readonly IMapper _mapper;

        public EstadoSolicitudService(IEstadoSolicitudRepository estadoSolicitudRepository, IMapper mapper) : base(estadoSolicitudRepository)
        {
            _estadoSolicitudRepository = estadoSolicitudRepository;
            _mapper = mapper;
        }        
    }
}
