/*
 * Connects the DetalleCobroAliado repository to the generic base service for DetalleCobroAliado
 * entities and keeps the mapper it receives. It declares no operations of its own, so every call
 * it serves comes from GenericService.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;

namespace BusinessLayer
{
    public class DetalleDetalleCobroAliadoService : GenericService<DetalleCobroAliado>, IDetalleCobroAliadoService
    {
        private readonly IDetalleCobroAliadoRepository _detalleCobroAliadoRepository;
        private readonly IMapper _mapper;

        public DetalleDetalleCobroAliadoService(IDetalleCobroAliadoRepository detalleCobroAliadoRepository, IMapper mapper) : base(detalleCobroAliadoRepository)
        {
            _detalleCobroAliadoRepository = detalleCobroAliadoRepository;
            _mapper = mapper;
        }

    }
}
