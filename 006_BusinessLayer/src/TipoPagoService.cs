/*
 * Supplies the GenericService operations for TipoPago through the repository given to the base
 * constructor, and also keeps that repository and a mapper in fields.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;

namespace BusinessLayer
{
    public class TipoPagoService : GenericService<TipoPago>, ITipoPagoService
    {
        private readonly ITipoPagoRepository _tipoPagoRepository;
        private readonly IMapper _mapper;
        public TipoPagoService(ITipoPagoRepository tipoPagoRepository, IMapper mapper) : base(tipoPagoRepository)
        {
            _tipoPagoRepository = tipoPagoRepository;
            _mapper = mapper;
        }
    }
}
