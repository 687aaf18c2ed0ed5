/*
 * Offers the GenericService operations for TipoPagoTrabajador, with the base class built on the
 * injected repository. The same repository and an AutoMapper instance are also stored in private
 * fields.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;

namespace BusinessLayer
{
    public class TipoPagoTrabajadorService :GenericService<TipoPagoTrabajador>, ITipoPagoTrabajadorService
    {
        private readonly ITipoPagoTrabajadorRepository _tipoPagoTrabajadorRepository;
        private readonly IMapper _mapper;
        public TipoPagoTrabajadorService(ITipoPagoTrabajadorRepository tipoPagoTrabajadorRepository, IMapper mapper) : base(tipoPagoTrabajadorRepository)
        {
            _tipoPagoTrabajadorRepository = tipoPagoTrabajadorRepository;
            _mapper = mapper;
        }
    }
}
