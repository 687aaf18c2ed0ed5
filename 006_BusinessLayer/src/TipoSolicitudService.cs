/*
 * Gives TipoSolicitud the GenericService operations through the repository passed to the base
 * constructor, and keeps the repository and mapper in private fields.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;

namespace BusinessLayer
{
    public class TipoSolicitudService :GenericService<TipoSolicitud>, ITipoSolicitudService
    {
        private readonly ITipoSolicitudRepository _tipoSolicitudRepository;
        private readonly IMapper _mapper;
        public TipoSolicitudService(ITipoSolicitudRepository tipoSolicitudRepository, IMapper mapper) : base(tipoSolicitudRepository)
        {
            _tipoSolicitudRepository = tipoSolicitudRepository;
            _mapper = mapper;
        }
    }
}
